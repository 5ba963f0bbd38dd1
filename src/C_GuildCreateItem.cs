/*
 * Controller for one row in the guild-creation list. It builds only the model, under the given
 * parent, and attaches to a view object the caller has already created.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildCreateItem : ControlBase 
{
	public V_GuildCreateItem Viewer;
	public M_GuildCreateItem Modeler;
	
	public C_GuildCreateItem()
	{
		
	}
	
	public void Build(GameObject _viewer,Transform _parent)
	{
		name="GuildCreateItem";
		GameObject model=BuildModel(typeof(M_GuildCreateItem));
		model.transform.parent=_parent;
		Modeler=(ModelerGameObj.GetComponent(typeof(M_GuildCreateItem))) as M_GuildCreateItem;
		Modeler.Controler=this;
		
		// The view is supplied rather than built, so the caller owns how this row is instantiated
		// and placed.
		ViewerGameObj=_viewer;
		Viewer=(ViewerGameObj.GetComponent(typeof(V_GuildCreateItem))) as V_GuildCreateItem;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
}
