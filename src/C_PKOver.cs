/*
 * Builds the M_PKOver model and V_PKOver view, links them before init, and on Destroy removes the
 * model before the base.
 */
using UnityEngine;

public class C_PKOver : ControlBase
{
	public V_PKOver Viewer;
	public M_PKOver Modeler;

	public override void Build()
	{
		name = "PKOver";
		BuildModel(typeof(M_PKOver));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKOver)) as M_PKOver;
		Modeler.Controler = this;
		BuildView("V_PKOver");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKOver)) as V_PKOver;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
