/*
 * Wires one star-achievement row to a view object the caller made, putting the new model under
 * _parent and calling init last. Destroy lets the model clean up before the base teardown.
 */
using UnityEngine;

public class C_StarAchiItem : ControlBase
{
	public V_StarAchiItem Viewer;
	public M_StarAchiItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "StarAchiItem";
		GameObject _model = BuildModel(typeof(M_StarAchiItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_StarAchiItem)) as M_StarAchiItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_StarAchiItem)) as V_StarAchiItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
