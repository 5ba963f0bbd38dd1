/*
 * Controller for one guild member row. It builds the model under a given parent and attaches to a
 * view object the caller made, and Destroy releases the model first.
 */
using UnityEngine;
using SimpleJSON;
public class C_GuildMemberItem : ControlBase 
{
	public M_GuildMemberItem Modeler;
	public V_GuildMemberItem Viewer;
	
	public C_GuildMemberItem()
	{
		
	}
	
	public void Build(GameObject view,Transform parent)
	{
		name="C_GuildMemberItem";
		BuildModel(typeof(M_GuildMemberItem));
		ModelerGameObj.transform.parent=parent;
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildMemberItem))) as M_GuildMemberItem;
		Modeler.Controler=this;
		
		// The supplied view must carry a V_GuildMemberItem component, or Viewer ends up null.
		ViewerGameObj=view;
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildMemberItem)))as V_GuildMemberItem;
		
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
