/*
 * Controller pairing the M_GuildInput model with the "V_GuildInput" view. Both password
 * controllers in this document derive from it and override Build with their own view names.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildInput : ControlBase 
{
	public M_GuildInput Modeler;
	public V_GuildInput Viewer;
	
	public C_GuildInput()
	{
		
	}
	
	public override void Build()
	{
		name="C_GuildInput";
		
		BuildModel(typeof(M_GuildInput));
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildInput))) as M_GuildInput;
		Modeler.Controler=this;
		
		BuildView("V_GuildInput");
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildInput))) as V_GuildInput;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
