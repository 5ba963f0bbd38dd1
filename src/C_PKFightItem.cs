/*
 * Takes a V_PKFightItem object made by the caller and parents a new M_PKFightItem model under
 * _parent, giving it this controller and that view before init.
 */
using UnityEngine;

public class C_PKFightItem : ControlBase
{
	public V_PKFightItem Viewer;
	public M_PKFightItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "PKFightItem";
		GameObject _model = BuildModel(typeof(M_PKFightItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKFightItem)) as M_PKFightItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKFightItem)) as V_PKFightItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}

	/// <summary>
	/// Toggles only the view's GameObject; the model and its object stay as they are.
	/// </summary>
	public void setViewActive(bool flag)
	{
		Viewer.gameObject.SetActive(flag);
	}
}
