/*
 * Controller for the guild management screen. It builds and links the M_GuildManager model and
 * view before init, and releases the model before the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildManager : ControlBase 
{
	public M_GuildManager Modeler;
	public V_GuildManager Viewer;
	
	public C_GuildManager()
	{
		
	}
	
	public override void Build()
	{
		name="C_GuildManager";
		
		BuildModel(typeof(M_GuildManager));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildManager))) as M_GuildManager;
		Modeler.Controler=this;
		
		BuildView("V_GuildManager");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildManager))) as V_GuildManager;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
