/*
 * Wires one recharge row around a view object the caller already made. Only the model is created,
 * placed under _parent, and init runs once both links are set.
 */
using UnityEngine;

public class C_RechargeItem : ControlBase
{
	public V_RechargeItem Viewer;
	public M_RechargeItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "RechargeItem";
		GameObject _model = BuildModel(typeof(M_RechargeItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_RechargeItem)) as M_RechargeItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_RechargeItem)) as V_RechargeItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
