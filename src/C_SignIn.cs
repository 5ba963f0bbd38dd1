/*
 * Controller for the sign-in screen. Build creates the model, builds the view by name, links them
 * and calls init last; Destroy destroys the model before the base teardown.
 */
using UnityEngine;

public class C_SignIn:ControlBase
{
	public V_SignIn Viewer;
	public M_SignIn Modeler;

	public C_SignIn()
	{
	}

	public override void Build()
	{
		name="SignIn";
		this.BuildModel(typeof(M_SignIn));
		Modeler=ModelerGameObj.GetComponent(typeof(M_SignIn)) as M_SignIn;
		Modeler.Controler=this;
		
		//View
		BuildView("V_SignIn");
		Viewer=ViewerGameObj.GetComponent(typeof(V_SignIn))as V_SignIn;
		Modeler.Viewer=Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
