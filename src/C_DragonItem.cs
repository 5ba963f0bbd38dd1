/*
 * Builds the controller for a dragon list row whose view object already exists. The model goes
 * under the given parent and adopts the passed view, and init runs only once the view is linked.
 */
using UnityEngine;

public class C_DragonItem : ControlBase
{
	public V_DragonItem Viewer;
	public M_DragonItem Modeler;



	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "DragonItem";
		GameObject go=BuildModel(typeof(M_DragonItem));
		go.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_DragonItem)) as M_DragonItem;
		ViewerGameObj = _viewer;

		Modeler.Controler = this;
		Modeler.Viewer= ViewerGameObj.GetComponent(typeof(V_DragonItem)) as V_DragonItem;
		Modeler.init();
	}
	
}
