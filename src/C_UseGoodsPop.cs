/*
 * Build creates the M_UseGoodsPop model under the given parent and adopts the supplied object as
 * its view, reading a V_BuyProp component from it. It then links model and controller and calls
 * init.
 */
using UnityEngine;

public class C_UseGoodsPop : ControlBase
{
	public M_UseGoodsPop Modeler;

	public V_BuyProp Viewer;

	public C_UseGoodsPop()
	{
	}

	public void Build(GameObject _viewer, Transform _parent)
	{
		this.name = "C_UseGoodsPop";
		GameObject gameObject = base.BuildModel(typeof(M_UseGoodsPop));
		gameObject.transform.parent = _parent;
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_UseGoodsPop)) as M_UseGoodsPop;
		this.Modeler.Controler = this;
		this.ViewerGameObj = _viewer;
		this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_BuyProp)) as V_BuyProp;
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init();
	}
}
