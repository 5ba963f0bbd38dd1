/*
 * Creates the model of one activity button and binds it to a view object that already exists
 * instead of building a new view; the model is parented under the given transform, and the caller
 * calls Modeler.init afterwards.
 */
using UnityEngine;

public class C_WonderfulActivityItem : ControlBase
{
	//----自动生成区域start----
	public V_WonderfulActivityItem Viewer;
	public M_WonderfulActivityItem Modeler;
	//----自动生成区域end----
	public void Build(GameObject _viewer,Transform _parent)
	{
		name = "WonderfulActivityItem";
		GameObject model = BuildModel(typeof(M_WonderfulActivityItem));
		model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_WonderfulActivityItem)) as M_WonderfulActivityItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_WonderfulActivityItem)) as V_WonderfulActivityItem;
		Modeler.Viewer = Viewer;
	}
}
