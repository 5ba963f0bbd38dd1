/*
 * Creates the treasure icon's model under the given parent and reuses the supplied viewer object.
 * init is called only after the model holds both the controller and the viewer.
 */
using UnityEngine;

public class C_TreasureIcon : ControlBase
{
		
	public V_TreasureIcon Viewer;
	public M_TreasureIcon Modeler;
	      
	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "TreasureIcon";
		
		GameObject g = BuildModel (typeof(M_TreasureIcon));
		g.transform.parent = _parent;
		
		Modeler = ModelerGameObj.GetComponent (typeof(M_TreasureIcon)) as M_TreasureIcon;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_TreasureIcon)) as V_TreasureIcon;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
