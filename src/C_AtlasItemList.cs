/*
 * Wraps one star-level row: Build creates the M_AtlasItemList model under the given parent. It
 * adopts an already cloned row object as its view rather than loading one, then links model,
 * controller and V_AtlasItemList before init.
 */
using UnityEngine;

public class C_AtlasItemList : ControlBase
{
	public C_AtlasItemList Viewer;

	public M_AtlasItemList Modeler;

	public C_AtlasItemList()
	{
	}

	public void Build(GameObject _viewer, Transform _parent)
	{
		this.name = "AtlasItemList";
		GameObject gameObject = base.BuildModel(typeof(M_AtlasItemList));
		gameObject.transform.parent = _parent;
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_AtlasItemList)) as M_AtlasItemList;
		this.ViewerGameObj = _viewer;
		this.Modeler.Controler = this;
		this.Modeler.Viewer = this.ViewerGameObj.GetComponent(typeof(V_AtlasItemList)) as V_AtlasItemList;
		this.Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
