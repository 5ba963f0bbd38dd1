/*
 * Controller for the guild visit screen. It builds and links the M_GuildVisitsGuangong model and
 * view, initialises the model, and on Destroy releases it before the base cleanup.
 */
using UnityEngine;

public class C_GuildVisitsGuangong : ControlBase 
{
	public M_GuildVisitsGuangong Modeler;
	public V_GuildVisitsGuangong Viewer;
	
	public C_GuildVisitsGuangong()
	{
		
	}
	
	public override void Build()
	{
		name="C_GuildVisitsGuangong";
		
		BuildModel(typeof(M_GuildVisitsGuangong));
		Modeler=ModelerGameObj.GetComponent<M_GuildVisitsGuangong>();
		Modeler.Controler=this;
		
		BuildView("V_GuildVisitsGuangong");
		Viewer=ViewerGameObj.GetComponent<V_GuildVisitsGuangong>();
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
