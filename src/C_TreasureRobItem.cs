/*
 * Wires one treasure-rob row. The caller supplies the view object and the parent transform; this
 * creates the model under that parent and links it to the controller and view before init.
 */
using UnityEngine;

public class C_TreasureRobItem : ControlBase
{
	public V_TreasureRobItem Viewer;
	public M_TreasureRobItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "TreasureRobItem";
		GameObject _model = BuildModel(typeof(M_TreasureRobItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_TreasureRobItem)) as M_TreasureRobItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_TreasureRobItem)) as V_TreasureRobItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
