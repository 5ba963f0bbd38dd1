/*
 * Builds the shop card pair in the order model, controller link, view, view link, init, so init
 * can reach both. Destroy tears down the model before the base.
 */
using UnityEngine;

public class C_ShopCard : ControlBase
{
	public V_ShopCard Viewer;
	public M_ShopCard Modeler;

	public override void Build()
	{
		name = "ShopCard";
		BuildModel(typeof(M_ShopCard));
		Modeler = ModelerGameObj.GetComponent(typeof(M_ShopCard)) as M_ShopCard;
		Modeler.Controler = this;
		BuildView("V_ShopCard");
		Viewer = ViewerGameObj.GetComponent(typeof(V_ShopCard)) as V_ShopCard;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
