/*
 * Builds the controller for one helper head entry from an existing view object. The model sits
 * under the given parent and is linked to the controller and view before init runs.
 */
using UnityEngine;

public class C_headItem : ControlBase {
	public V_headItem	Viewer;
	public M_headItem	Modeler;



	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "headItem";
		GameObject go=BuildModel(typeof(M_headItem));
		go.transform.parent=_parent;
		Modeler=ModelerGameObj.GetComponent(typeof(M_headItem)) as M_headItem;
		ViewerGameObj=_viewer;
		Modeler.Controler=this;
		Modeler.Viewer=ViewerGameObj.GetComponent(typeof(V_headItem)) as V_headItem;
		Modeler.init();
	}

	
}
