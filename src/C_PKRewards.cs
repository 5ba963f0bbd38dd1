/*
 * Builds the M_PKRewards model and V_PKRewards view, sets the model's controller and view before
 * init, and on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_PKRewards : ControlBase
{
	public V_PKRewards Viewer;
	public M_PKRewards Modeler;

	public override void Build()
	{
		name = "PKRewards";
		BuildModel(typeof(M_PKRewards));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKRewards)) as M_PKRewards;
		Modeler.Controler = this;
		BuildView("V_PKRewards");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKRewards)) as V_PKRewards;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
