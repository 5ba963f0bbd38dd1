/*
 * Wraps one login reward row. It adopts an already instantiated viewer object instead of building
 * a view, parents the new model object under the given transform, and then calls init, which binds
 * the claim button.
 */
using UnityEngine;

public class C_TotalLoginRewardItem : ControlBase
{
		
	public V_TotalLoginRewardItem Viewer;
	public M_TotalLoginRewardItem Modeler;
	      
	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "TotalLoginRewardItem";
		
		GameObject g = BuildModel (typeof(M_TotalLoginRewardItem));
		g.transform.parent = _parent;
		
		Modeler = ModelerGameObj.GetComponent (typeof(M_TotalLoginRewardItem)) as M_TotalLoginRewardItem;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_TotalLoginRewardItem)) as V_TotalLoginRewardItem;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
