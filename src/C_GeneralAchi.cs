/*
 * Builds the M_GeneralAchi model and V_GeneralAchi view, sets the model's controller and view
 * before init, and on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_GeneralAchi : ControlBase
{
	public V_GeneralAchi Viewer;
	public M_GeneralAchi Modeler;

	public override void Build()
	{
		name = "GeneralAchi";
		BuildModel(typeof(M_GeneralAchi));
		Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralAchi)) as M_GeneralAchi;
		Modeler.Controler = this;
		BuildView("V_GeneralAchi");
		Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralAchi)) as V_GeneralAchi;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
