/*
 * Controller for one display-only weekend shop cell: it wraps a caller-supplied view, places the
 * model under the given parent and initialises it so the icon can be clicked.
 */
using UnityEngine;

public class C_WeekenShopItem:ControlBase
{
	public V_WeekenShopItem Viewer;
	public M_WeekenShopItem Modeler;

	public C_WeekenShopItem ()
	{
	}

	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "WeekenShopItem";
		GameObject model = BuildModel (typeof(M_WeekenShopItem));
		model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent (typeof(M_WeekenShopItem)) as M_WeekenShopItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_WeekenShopItem)) as V_WeekenShopItem;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
}
