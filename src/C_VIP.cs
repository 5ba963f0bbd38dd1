/*
 * Builds the VIP screen by creating the M_VIP model and the V_VIP view, linking each to the other
 * and to this controller, and then calling the model's init.
 */
using UnityEngine;

public class C_VIP:ControlBase
{
	public V_VIP Viewer;
	public M_VIP Modeler;

	public C_VIP ()
	{
	}

	public override void Build ()
	{
		name = "VIP";
		BuildModel (typeof(M_VIP));
		Modeler = ModelerGameObj.GetComponent (typeof(M_VIP)) as M_VIP;
		Modeler.Controler = this;
		BuildView ("V_VIP");
		Viewer = ViewerGameObj.GetComponent (typeof(V_VIP)) as V_VIP;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}

	public override void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
