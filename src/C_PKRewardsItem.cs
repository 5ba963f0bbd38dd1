/*
 * Takes a V_PKRewardsItem object made by the caller instead of building a view. A new
 * M_PKRewardsItem model is parented under _parent and linked before init; Destroy removes the
 * model first.
 */
using UnityEngine;

public class C_PKRewardsItem : ControlBase
{
	public V_PKRewardsItem Viewer;
	public M_PKRewardsItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "PKRewardsItem";
		GameObject _model = BuildModel(typeof(M_PKRewardsItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKRewardsItem)) as M_PKRewardsItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKRewardsItem)) as V_PKRewardsItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
