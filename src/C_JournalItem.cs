/*
 * Builds the controller for a journal row from an existing view object. The model is placed under
 * the given parent and linked to the controller and view; no init call is made here.
 */
using UnityEngine;

public class C_JournalItem : ControlBase
{

	public V_JournalItem Viewer;
	public M_JournalItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "JournalItem";
		GameObject go=BuildModel(typeof(M_JournalItem));
		go.transform.parent=_parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_JournalItem)) as M_JournalItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_JournalItem)) as V_JournalItem;
		Modeler.Viewer= Viewer;
	}
	
}
