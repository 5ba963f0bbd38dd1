/*
 * Controller for the guild member screen. It builds and links the M_GuildMember model and view
 * before init, and releases the model before the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildMember : ControlBase 
{
	public M_GuildMember Modeler;
	public V_GuildMember Viewer;
	
	public C_GuildMember()
	{
		
	}
	
	public override void Build()
	{
		name="C_GuildMember";
		
		BuildModel(typeof(M_GuildMember));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildMember))) as M_GuildMember;
		Modeler.Controler=this;
		
		BuildView("V_GuildMember");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildMember))) as V_GuildMember;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
