/*
 * Uses a Build overload that takes a V_FamousHeroItem object from the caller instead of building a
 * view. The new model is parented under _parent and gets this controller and that view before
 * init.
 */
using UnityEngine;

public class C_FamousHeroItem : ControlBase
{
	public V_FamousHeroItem Viewer;
	public M_FamousHeroItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "FamousHeroItem";
		GameObject _model = BuildModel(typeof(M_FamousHeroItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_FamousHeroItem)) as M_FamousHeroItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_FamousHeroItem)) as V_FamousHeroItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}

	/// <summary>
	/// Hides or shows just the view's GameObject, leaving the model as it is.
	/// </summary>
	public void setViewActive(bool flag)
	{
		Viewer.gameObject.SetActive(flag);
	}
}
