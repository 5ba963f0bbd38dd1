/*
 * Builds the shop pair, model then view, and runs the model's init only once both links are set.
 * Destroy frees the model before the base.
 */
using UnityEngine;

public class C_Shop : ControlBase
{
	public V_Shop Viewer;
	public M_Shop Modeler;

	public override void Build()
	{
		name = "Shop";
		BuildModel(typeof(M_Shop));
		Modeler = ModelerGameObj.GetComponent(typeof(M_Shop)) as M_Shop;
		Modeler.Controler = this;
		BuildView("V_Shop");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Shop)) as V_Shop;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
