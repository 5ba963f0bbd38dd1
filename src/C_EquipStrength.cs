/*
 * Builds the M_EquipStrength model and V_EquipStrength view, sets the model's controller and view
 * so both are in place when init runs, and destroys the model before the base.
 */
using UnityEngine;

public class C_EquipStrength : ControlBase
{
	public V_EquipStrength Viewer;
	public M_EquipStrength Modeler;

	public override void Build()
	{
		name = "EquipStrength";
		BuildModel(typeof(M_EquipStrength));
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipStrength)) as M_EquipStrength;
		Modeler.Controler = this;
		BuildView("V_EquipStrength");
		Viewer = ViewerGameObj.GetComponent(typeof(V_EquipStrength)) as V_EquipStrength;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
