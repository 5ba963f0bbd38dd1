/*
 * Wraps a V_BossFightRank object made by the caller rather than building a view with BuildView.
 */
using UnityEngine;

public class C_BossFightRank : ControlBase
{
	public V_BossFightRank Viewer;
	public M_BossFightRank Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "BossFightRank";
		// BuildModel's object goes under the given parent, and the model gets this controller and
		// the passed view before init runs.
		GameObject _model = BuildModel(typeof(M_BossFightRank));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_BossFightRank)) as M_BossFightRank;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_BossFightRank)) as V_BossFightRank;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
