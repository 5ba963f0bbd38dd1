/*
 * Builds the M_Generals model and V_Generals view and wires them before init.
 */
using UnityEngine;

public class C_Generals : ControlBase
{
	public V_Generals Viewer;
	public M_Generals Modeler;

	public override void Build()
	{
		name = "Generals";
		BuildModel(typeof(M_Generals));
		Modeler = ModelerGameObj.GetComponent(typeof(M_Generals)) as M_Generals;
		Modeler.Controler = this;
		BuildView("V_Generals");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Generals)) as V_Generals;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	/// <summary>
	/// Each show runs the base show first and then Modeler.Show, so the model refreshes on every
	/// reopen.
	/// </summary>
	public override void show()
	{
		base.show();
		Modeler.Show();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
