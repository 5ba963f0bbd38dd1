/*
 * Takes a V_FavorLevelPlus object made by the caller, parents a new M_FavorLevelPlus model under
 * _parent, and links model, view and controller before init; Destroy removes the model before the
 * base.
 */
using UnityEngine;

public class C_FavorLevelPlus : ControlBase
{
	public V_FavorLevelPlus Viewer;
	public M_FavorLevelPlus Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "FavorLevelPlus";
		GameObject _model = BuildModel(typeof(M_FavorLevelPlus));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_FavorLevelPlus)) as M_FavorLevelPlus;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_FavorLevelPlus)) as V_FavorLevelPlus;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
