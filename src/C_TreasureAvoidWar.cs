/*
 * Links a model to an existing viewer object for this treasure element. The model object is
 * parented under the given transform, the viewer is adopted rather than built, and init runs once
 * both links are set.
 */
using UnityEngine;

public class C_TreasureAvoidWar : ControlBase
{
		
	public V_TreasureAvoidWar Viewer;
	public M_TreasureAvoidWar Modeler;
	      
	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "TreasureAvoidWar";
		
		GameObject g = BuildModel (typeof(M_TreasureAvoidWar));
		g.transform.parent = _parent;
		
		Modeler = ModelerGameObj.GetComponent (typeof(M_TreasureAvoidWar)) as M_TreasureAvoidWar;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_TreasureAvoidWar)) as V_TreasureAvoidWar;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
