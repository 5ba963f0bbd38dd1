/*
 * Takes a V_GeneralsSoulItem object from the caller and parents a new M_GeneralsSoulItem model
 * under _parent, setting Controller and Viewer before init. Without a Destroy override, only the
 * base teardown runs.
 */
using UnityEngine;

public class C_GeneralsSoulItem : ControlBase
{
	public V_GeneralsSoulItem Viewer;
	public M_GeneralsSoulItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "GeneralsSoulItem";
		GameObject _model = BuildModel(typeof(M_GeneralsSoulItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralsSoulItem)) as M_GeneralsSoulItem;
		Modeler.Controller = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralsSoulItem)) as V_GeneralsSoulItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
