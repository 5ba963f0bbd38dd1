/*
 * Controller for the guild-build screen. It builds an M_GuildBuild model and a V_GuildBuild view
 * and links them before init. Destroy releases the model before the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildBuild : ControlBase 
{
	public M_GuildBuild Modeler;
	public V_GuildBuild Viewer;
	
	public C_GuildBuild()
	{
		
	}
	
	public override void Build()
	{
		name = "C_GuildMain";
		
		BuildModel(typeof(M_GuildBuild));
		Modeler = ModelerGameObj.GetComponent<M_GuildBuild>();
		Modeler.Controler = this;
		
		BuildView("V_GuildBuild");
		Viewer = ViewerGameObj.GetComponent<V_GuildBuild>();
		Modeler.Viewer = Viewer;
		
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
