/*
 * Builds the M_MonthGift model and V_MonthGift view, sets the model's controller and view before
 * init, and on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_MonthGift : ControlBase
{
	public V_MonthGift Viewer;
	public M_MonthGift Modeler;

	public override void Build()
	{
		name = "MonthGift";
		BuildModel(typeof(M_MonthGift));
		Modeler = ModelerGameObj.GetComponent(typeof(M_MonthGift)) as M_MonthGift;
		Modeler.Controler = this;
		BuildView("V_MonthGift");
		Viewer = ViewerGameObj.GetComponent(typeof(V_MonthGift)) as V_MonthGift;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
