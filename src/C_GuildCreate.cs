/*
 * Controller for guild creation. It builds an M_GuildCreate model and a V_GuildCreate view and
 * links them before init. Destroy releases the model first, then runs the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildCreate : ControlBase 
{
	
	public M_GuildCreate Modeler;
	public V_GuildCreate Viewer;
	
	public C_GuildCreate()
	{	
	}
	
	
	public override void Build()
	{
		this.name="guildcreate";
		
		BuildModel(typeof(M_GuildCreate));
		Modeler=ModelerGameObj.GetComponent<M_GuildCreate>();
		Modeler.Controler=this;
		
		BuildView("V_GuildCreate");
		Viewer=ViewerGameObj.GetComponent<V_GuildCreate>();
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
	
}
