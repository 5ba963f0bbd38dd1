/*
 * Builds the M_PKDescription model and V_PKDescription view and links them before init; it has no
 * Destroy override, so only the base teardown runs.
 */
using UnityEngine;

public class C_PKDescription : ControlBase
{
	public V_PKDescription Viewer;
	public M_PKDescription Modeler;

	public override void Build()
	{
		name = "PKDescription";
		BuildModel(typeof(M_PKDescription));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKDescription)) as M_PKDescription;
		Modeler.Controler = this;
		BuildView("V_PKDescription");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKDescription)) as V_PKDescription;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
