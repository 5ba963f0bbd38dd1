/*
 * Builds the M_EquipInfo model and V_EquipInfo view, sets the model's controller and view before
 * init runs, and on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_EquipInfo : ControlBase
{
	public V_EquipInfo Viewer;
	public M_EquipInfo Modeler;

	public override void Build()
	{
		name = "C_EquipInfo";
		BuildModel(typeof(M_EquipInfo));
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipInfo)) as M_EquipInfo;
		Modeler.Controler = this;
		BuildView("V_EquipInfo");
		Viewer = ViewerGameObj.GetComponent(typeof(V_EquipInfo)) as V_EquipInfo;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
