/*
 * Builds only the M_BattleProxy model, with no view and no init call; Destroy tears the model down
 * before the base.
 */
using UnityEngine;

public class C_BattleProxy : ControlBase {

	public M_BattleProxy Modeler;

	public override void Build() {
		name = "BattleProxy";
		BuildModel(typeof(M_BattleProxy));
		Modeler = ModelerGameObj.GetComponent(typeof(M_BattleProxy)) as M_BattleProxy;
		Modeler.Controler = this;
	}

	public override void Destroy() {
		Modeler.Destroy();
		base.Destroy();
	}
}
