/*
 * Builds the M_FightTop model and V_FightTop view and wires them before init; with no Destroy
 * override here, only the base teardown runs.
 */
using UnityEngine;

public class C_FightTop : ControlBase {

	public V_FightTop Viewer;
	public M_FightTop Modeler;

	public override void Build() {
		name = "FightTop";
		BuildModel(typeof(M_FightTop));
		Modeler = ModelerGameObj.GetComponent(typeof(M_FightTop)) as M_FightTop;
		Modeler.Controler = this;
		BuildView("V_FightTop");
		Viewer = ViewerGameObj.GetComponent(typeof(V_FightTop)) as V_FightTop;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
