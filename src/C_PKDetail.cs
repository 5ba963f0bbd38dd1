/*
 * Builds the M_PKDetail model and V_PKDetail view, links them before init, and on Destroy removes
 * the model before the base.
 */
using UnityEngine;

public class C_PKDetail : ControlBase
{
	public V_PKDetail Viewer;
	public M_PKDetail Modeler;

	public override void Build()
	{
		name = "PKDetail";
		BuildModel(typeof(M_PKDetail));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKDetail)) as M_PKDetail;
		Modeler.Controler = this;
		BuildView("V_PKDetail");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKDetail)) as V_PKDetail;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
