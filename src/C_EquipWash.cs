/*
 * Builds the M_EquipWash model and V_EquipWash view, gives the model both links before init, and
 * on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_EquipWash : ControlBase
{
	public V_EquipWash Viewer;
	public M_EquipWash Modeler;

	public override void Build()
	{
		name = "EquipWash";
		BuildModel(typeof(M_EquipWash));
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipWash)) as M_EquipWash;
		Modeler.Controler = this;
		BuildView("V_EquipWash");
		Viewer = ViewerGameObj.GetComponent(typeof(V_EquipWash)) as V_EquipWash;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
