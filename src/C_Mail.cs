/*
 * Builds the M_Mail model and V_Mail view, links them before init, and on Destroy removes the
 * model before the base.
 */
using UnityEngine;

public class C_Mail : ControlBase
{
	public V_Mail Viewer;
	public M_Mail Modeler;

	public override void Build()
	{
		name = "Mail";
		BuildModel(typeof(M_Mail));
		Modeler = ModelerGameObj.GetComponent(typeof(M_Mail)) as M_Mail;
		Modeler.Controler = this;
		BuildView("V_Mail");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Mail)) as V_Mail;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
