/*
 * Takes a V_GeneralsItem object from the caller and parents a new M_GeneralsItem model under
 * _parent, setting Controller and Viewer before init. There is no Destroy override, so only the
 * base teardown runs.
 */
using UnityEngine;

public class C_GeneralsItem : ControlBase
{
	public V_GeneralsItem Viewer;
	public M_GeneralsItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "GeneralsItem";
		GameObject _model = BuildModel(typeof(M_GeneralsItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralsItem)) as M_GeneralsItem;
		Modeler.Controller = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralsItem)) as V_GeneralsItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
