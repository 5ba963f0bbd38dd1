/*
 * Builds the M_EquipBag model and V_EquipBag view and wires them together before init.
 */
using UnityEngine;

public class C_EquipBag : ControlBase
{
	public V_EquipBag Viewer;
	public M_EquipBag Modeler;

	public override void Build()
	{
		name = "EquipBag";
		BuildModel(typeof(M_EquipBag));
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipBag)) as M_EquipBag;
		Modeler.Controler = this;
		BuildView("V_EquipBag");
		Viewer = ViewerGameObj.GetComponent(typeof(V_EquipBag)) as V_EquipBag;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	/// <summary>
	/// Each show runs the base show first, then Modeler.Show, so the model refreshes every time the
	/// bag reopens.
	/// </summary>
	public override void show()
	{
		base.show();
		Modeler.Show();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
