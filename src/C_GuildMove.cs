/*
 * Controller for the guild move screen. It builds the M_GuildMove model and view, links the model
 * to both, and releases the model before the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildMove : ControlBase 
{
	public V_GuildMove Viewer;
	public M_GuildMove Modeler;
	
	public C_GuildMove()
	{
		
	}
	
	public override void Build()
	{
		name="GuildMove";
		
		BuildModel(typeof(M_GuildMove));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildMove)))as M_GuildMove;
		Modeler.Controler=this;
		
		
		BuildView("V_GuildMove");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildMove)))as V_GuildMove;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
