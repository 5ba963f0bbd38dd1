/*
 * Builds the M_PKSignup model and V_PKSignup view, links them before init, and on Destroy removes
 * the model before the base.
 */
using UnityEngine;

public class C_PKSignup : ControlBase
{
	public V_PKSignup Viewer;
	public M_PKSignup Modeler;

	public override void Build()
	{
		name = "PKSignup";
		BuildModel(typeof(M_PKSignup));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKSignup)) as M_PKSignup;
		Modeler.Controler = this;
		BuildView("V_PKSignup");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKSignup)) as V_PKSignup;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
