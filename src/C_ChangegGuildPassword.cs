/*
 * Controller for the change-guild-password screen. It reuses the M_GuildInput model with the
 * "V_ChangeguildPassword" view, links the model to itself and the view, then initialises it.
 * Destroy destroys both game objects itself.
 */
using UnityEngine;

public class C_ChangegGuildPassword : C_GuildInput 
{
	public M_GuildInput Modeler;
	public V_GuildInput Viewer;
	
	public C_ChangegGuildPassword()
	{
		
	}
	
	public override void Build()
	{
		name="C_ChangegGuildPassword";
		
		BuildModel(typeof(M_GuildInput));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildInput))) as M_GuildInput;
		Modeler.Controler=this;
		
		BuildView("V_ChangeguildPassword");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildInput))) as V_GuildInput;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	
	
	public override void Destroy()
	{
		Modeler.Destroy();
		GameObject.Destroy(ViewerGameObj);
		GameObject.Destroy(ModelerGameObj);
	}
}
