/*
 * Creates the fight-result pair: model first, then view, with both linked to the model before init
 * runs. Destroy lets the model clean up before the base teardown.
 */
using UnityEngine;

public class C_PkFightResult : ControlBase
{
	public V_PkFightResult Viewer;
	public M_PkFightResult Modeler;

	public override void Build()
	{
		name = "PkFightResult";
		BuildModel(typeof(M_PkFightResult));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PkFightResult)) as M_PkFightResult;
		Modeler.Controler = this;
		BuildView("V_PkFightResult");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PkFightResult)) as V_PkFightResult;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
