/*
 * Builds the M_PKReoprt model and V_PKReoprt view, links them before init, and on Destroy removes
 * the model before the base.
 */
using UnityEngine;

public class C_PKReoprt : ControlBase
{
	public V_PKReoprt Viewer;
	public M_PKReoprt Modeler;

	public override void Build()
	{
		name = "PKReoprt";
		BuildModel(typeof(M_PKReoprt));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKReoprt)) as M_PKReoprt;
		Modeler.Controler = this;
		BuildView("V_PKReoprt");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKReoprt)) as V_PKReoprt;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
