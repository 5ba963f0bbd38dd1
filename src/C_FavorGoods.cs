/*
 * Takes a V_FavorGoods object from the caller, parents a new M_FavorGoods model under _parent, and
 * links the two before init runs.
 */
using UnityEngine;

public class C_FavorGoods : ControlBase
{
	public V_FavorGoods Viewer;
	public M_FavorGoods Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "FavorGoods";
		GameObject _model = BuildModel(typeof(M_FavorGoods));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_FavorGoods)) as M_FavorGoods;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_FavorGoods)) as V_FavorGoods;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}

	/// <summary>
	/// Toggles the view only; the model keeps running.
	/// </summary>
	public void setViewActive(bool flag)
	{
		Viewer.gameObject.SetActive(flag);
	}
}
