/*
 * Controller for the guild shop. It builds and links the M_GuildShop model and view, initialises
 * the model, and releases it before the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildShop: ControlBase 
{
	public V_GuildShop Viewer;
	public M_GuildShop Modeler;
	
	public C_GuildShop()
	{
		
	}
	
	public override void Build()
	{
		name="C_GuildShop";
		
		BuildModel(typeof(M_GuildShop));
		Modeler=ModelerGameObj.GetComponent<M_GuildShop>();
		Modeler.Controler=this;
		
		
		BuildView("V_GuildShop");
		Viewer=ViewerGameObj.GetComponent<V_GuildShop>();
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
