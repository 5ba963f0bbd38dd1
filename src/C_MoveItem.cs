/*
 * Controller for one move-list row. It builds the model under a given parent and attaches to a
 * view object made by the caller.
 */
using UnityEngine;
using SimpleJSON;

public class C_MoveItem : ControlBase 
{
	public V_MoveItem Viewer;
	public M_MoveItem Modeler;
	
	public C_MoveItem()
	{
		
	}
	
	public void Build(GameObject _viewer,Transform _parent)
	{
		name="MoveItem";
		GameObject model=BuildModel(typeof(M_MoveItem));
		model.transform.parent=_parent;
		Modeler=(ModelerGameObj.GetComponent(typeof(M_MoveItem))) as M_MoveItem;
		Modeler.Controler=this;
		
		ViewerGameObj=_viewer;
		Viewer=(ViewerGameObj.GetComponent(typeof(V_MoveItem))) as V_MoveItem;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
	}
	
	/// <summary>
	/// Only the base cleanup runs here; the model's own Destroy is not called.
	/// </summary>
	public override void Destroy()
	{
		base.Destroy();
	}
}
