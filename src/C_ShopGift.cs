/*
 * Wires one gift row to a view object the caller made. Only its model is created, placed under
 * _parent, and init is called after the controller and view links.
 */
using UnityEngine;

public class C_ShopGift : ControlBase
{
	public V_ShopGift Viewer;
	public M_ShopGift Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "ShopGift";
		GameObject _model = BuildModel(typeof(M_ShopGift));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_ShopGift)) as M_ShopGift;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_ShopGift)) as V_ShopGift;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
