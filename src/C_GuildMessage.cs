/*
 * Controller for the guild message screen. It builds and links the M_GuildMessage model and view,
 * initialises the model, and releases it on Destroy before the base cleanup.
 */
using UnityEngine;

public class C_GuildMessage : ControlBase 
{
	public M_GuildMessage Modeler;
	public V_GuildMessage Viewer;
	
	public C_GuildMessage()
	{
		
	}
	
	public override void Build()
	{
		name="C_GuildMessage";
		
		BuildModel(typeof(M_GuildMessage));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildMessage))) as M_GuildMessage;
		Modeler.Controler=this;
		
		BuildView("V_GuildMessage");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildMessage))) as V_GuildMessage;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
