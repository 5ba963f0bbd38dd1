/*
 * Pairs the M_GeneralsSell model with the V_GoodsSell view, which C_EquipSell also uses; both
 * links are set before init, and Destroy removes the model before the base.
 */
using UnityEngine;

public class C_GeneralsSell : ControlBase
{
	public V_GoodsSell Viewer;
	public M_GeneralsSell Modeler;

	public override void Build()
	{
		name = "GeneralsSell";
		BuildModel(typeof(M_GeneralsSell));
		Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralsSell)) as M_GeneralsSell;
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
