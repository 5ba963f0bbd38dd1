/*
 * Builds the welfare activity screen by creating its model and loading the V_WelfareActivity view.
 * It links both to this controller and to each other, then calls the model's init.
 */
using UnityEngine;

public class C_WelfareActivity:ControlBase
{
	public V_WelfareActivity Viewer;
	public M_WelfareActivity Modeler;

	public C_WelfareActivity ()
	{
	}

	public override void Build ()
	{
		name = "WelfareActivity";
		BuildModel (typeof(M_WelfareActivity));
		Modeler = ModelerGameObj.GetComponent (typeof(M_WelfareActivity)) as M_WelfareActivity;
		Modeler.Controler = this;
		BuildView ("V_WelfareActivity");
		Viewer = ViewerGameObj.GetComponent (typeof(V_WelfareActivity)) as V_WelfareActivity;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
}
