/*
 * Builds the weekend shop screen by creating its model and the V_WeekenShop view and linking them.
 * It then calls init, which requests the shop data.
 */
using UnityEngine;

public class C_WeekenShop:ControlBase
{
	public V_WeekenShop Viewer;
	public M_WeekenShop Modeler;

	public C_WeekenShop ()
	{
	}

	public override void Build ()
	{
		name = "WeekenShop";
		BuildModel (typeof(M_WeekenShop));
		Modeler = ModelerGameObj.GetComponent (typeof(M_WeekenShop)) as M_WeekenShop;
		Modeler.Controler = this;
		BuildView ("V_WeekenShop");
		Viewer = ViewerGameObj.GetComponent (typeof(V_WeekenShop)) as V_WeekenShop;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
}
