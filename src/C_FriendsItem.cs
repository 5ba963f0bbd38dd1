/*
 * Takes a V_FriendsItem object from the caller, parents a new M_FriendsItem model under _parent,
 * and links them before init; Destroy removes the model before the base.
 */
using UnityEngine;

public class C_FriendsItem : ControlBase
{
	public V_FriendsItem Viewer;
	public M_FriendsItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "FriendsItem";
		GameObject _model = BuildModel(typeof(M_FriendsItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_FriendsItem)) as M_FriendsItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_FriendsItem)) as V_FriendsItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
