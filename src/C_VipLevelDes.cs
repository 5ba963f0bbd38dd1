/*
 * Controller for one VIP level row: it adopts a view object the caller has already instantiated
 * and parents its new model under the given transform before initialising it.
 */
using UnityEngine;

public class C_VipLevelDes:ControlBase
{
	public V_VipLevelDes Viewer;
	public M_VipLevelDes Modeler;

	public C_VipLevelDes ()
	{
	}

	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "VipLevelDes";
		GameObject model = BuildModel (typeof(M_VipLevelDes));
		model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent (typeof(M_VipLevelDes)) as M_VipLevelDes;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_VipLevelDes)) as V_VipLevelDes;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}

	public override void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
