/*
 * Wires one prop row: the view is the object passed in, not built, and the new model goes under
 * _parent. init runs after both links are set.
 */
using UnityEngine;

public class C_ShopProp : ControlBase
{
	public V_ShopProp Viewer;
	public M_ShopProp Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "ShopProp";
		GameObject _model = BuildModel(typeof(M_ShopProp));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_ShopProp)) as M_ShopProp;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_ShopProp)) as V_ShopProp;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
