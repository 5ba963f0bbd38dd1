/*
 * Creates the recharge pair in two stages. Build makes and starts the model alone, and ShowView
 * later builds the view, hands it to the model and starts the model's listeners.
 */
using UnityEngine;

public class C_Recharge : ControlBase
{
	public V_Recharge Viewer;
	public M_Recharge Modeler;

	/// <summary>
	/// Only the model is built here; its 11-7 reply calls ShowView.
	/// </summary>
	public override void Build()
	{
		name = "Recharge";
		BuildModel(typeof(M_Recharge));
		Modeler = ModelerGameObj.GetComponent(typeof(M_Recharge)) as M_Recharge;
		Modeler.Controler = this;
		Modeler.init();
	}

	public void ShowView()
	{
		BuildView("V_Recharge");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Recharge)) as V_Recharge;
		Modeler.Viewer = Viewer;
		Modeler.addEventListener();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
