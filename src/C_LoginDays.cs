/*
 * Controller for the login-days screen. Build creates the model, builds the view by name, hands
 * the view to the model and calls init last; Destroy tears down the model before the base.
 */
using UnityEngine;

public class C_LoginDays:ControlBase
{
	public V_LoginDays Viewer;
	public M_LoginDays Modeler;
	
	public C_LoginDays()
	{
	}
	
	public override void Build()
	{
		name="LoginDays";
		this.BuildModel(typeof(M_LoginDays));
		Modeler=ModelerGameObj.GetComponent(typeof(M_LoginDays)) as M_LoginDays;
		Modeler.Controler=this;
		
		//View
		BuildView("V_LoginDays");
		Viewer=ViewerGameObj.GetComponent(typeof(V_LoginDays)) as V_LoginDays;
		Modeler.Viewer=Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
