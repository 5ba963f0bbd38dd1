/*
 * Pairs the M_EquipSell model with the V_GoodsSell view, the same view type C_GeneralsSell uses;
 * both links are set before init, and Destroy removes the model first.
 */
using UnityEngine;

public class C_EquipSell : ControlBase
{
	public V_GoodsSell Viewer;
	public M_EquipSell Modeler;

	public override void Build()
	{
		name = "EquipSell";
		BuildModel(typeof(M_EquipSell));
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipSell)) as M_EquipSell;
		Modeler.Controler = this;
		BuildView("V_GoodsSell");
		Viewer = ViewerGameObj.GetComponent(typeof(V_GoodsSell)) as V_GoodsSell;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
