/*
 * Attaches a new model to a viewer object that already exists for the treasure piece info. The
 * model object goes under the given transform, and init runs last so it can reach the viewer.
 */
using UnityEngine;

public class C_TreasurePieceInfo : ControlBase
{
		
	public V_TreasurePieceInfo Viewer;
	public M_TreasurePieceInfo Modeler;
	      
	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "TreasurePieceInfo";
		
		GameObject g = BuildModel (typeof(M_TreasurePieceInfo));
		g.transform.parent = _parent;
		
		Modeler = ModelerGameObj.GetComponent (typeof(M_TreasurePieceInfo)) as M_TreasurePieceInfo;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_TreasurePieceInfo)) as V_TreasurePieceInfo;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
