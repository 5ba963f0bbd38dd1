/*
 * Builds the M_GeneralsAdvanced model and V_GeneralsAdvanced view; this model takes its controller
 * through Controller rather than Controler. Both links are set before init, and Destroy removes
 * the model first.
 */
using UnityEngine;

public class C_GeneralsAdvanced : ControlBase
{
	public V_GeneralsAdvanced Viewer;
	public M_GeneralsAdvanced Modeler;

	public override void Build()
	{
		name = "GeneralsAdvanced";
		BuildModel(typeof(M_GeneralsAdvanced));
		Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralsAdvanced)) as M_GeneralsAdvanced;
		Modeler.Controller = this;
		BuildView("V_GeneralsAdvanced");
		Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralsAdvanced)) as V_GeneralsAdvanced;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
