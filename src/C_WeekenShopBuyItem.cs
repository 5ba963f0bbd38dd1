/*
 * Controller for one purchasable weekend shop row: it wraps a caller-supplied view, parents the
 * model under the given transform, links them and runs init to hook the row's buttons.
 */
using UnityEngine;

public class C_WeekenShopBuyItem:ControlBase
{
	public V_WeekenShopBuyItem Viewer;
	public M_WeekenShopBuyItem Modeler;

	public C_WeekenShopBuyItem ()
	{
	}

	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "WeekenShopBuyItem";
		GameObject model = BuildModel (typeof(M_WeekenShopBuyItem));
		model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent (typeof(M_WeekenShopBuyItem)) as M_WeekenShopBuyItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_WeekenShopBuyItem)) as V_WeekenShopBuyItem;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
}
