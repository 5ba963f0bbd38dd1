/*
 * Builds the model in Build but the view later, in showview.
 */
using UnityEngine;

public class C_FamousGeneral : ControlBase
{
	public V_FamousGeneral Viewer;
	public M_FamousGeneral Modeler;

	/// <summary>
	/// Only the model is built here; its 19-1 reply calls showview.
	/// </summary>
	public override void Build()
	{
		name = "FamousGeneral";
		BuildModel(typeof(M_FamousGeneral));
		Modeler = ModelerGameObj.GetComponent(typeof(M_FamousGeneral)) as M_FamousGeneral;
		Modeler.Controler = this;
		Modeler.init();
	}

	/// <summary>
	/// Builds V_FamousGeneral and hands it to the model before addEventListen is called, so the
	/// listeners are attached only after a view exists; calling this twice builds the view again.
	/// </summary>
	public void showview()
	{
		BuildView("V_FamousGeneral");
		Viewer = ViewerGameObj.GetComponent(typeof(V_FamousGeneral)) as V_FamousGeneral;
		Modeler.Viewer = Viewer;
		Modeler.addEventListen();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
