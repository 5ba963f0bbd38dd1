/*
 * Pairs a V_EquipBagItem object made by the caller with a new M_EquipBagItem model parented under
 * _parent; the model gets its controller and view before init.
 */
using UnityEngine;

public class C_EquipBagItem : ControlBase
{
	public V_EquipBagItem Viewer;
	public M_EquipBagItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "EquipBagItem";
		GameObject _model = BuildModel(typeof(M_EquipBagItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_EquipBagItem)) as M_EquipBagItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_EquipBagItem)) as V_EquipBagItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}

	/// <summary>
	/// Toggles only the view's GameObject; the model object stays active.
	/// </summary>
	public void setViewActive(bool flag)
	{
		Viewer.gameObject.SetActive(flag);
	}
}
