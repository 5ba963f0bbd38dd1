/*
 * Builds the M_PKSilverPool model and V_PKSilverPool view, gives the model its controller and view
 * before init runs, and on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_PKSilverPool : ControlBase
{
	public V_PKSilverPool Viewer;
	public M_PKSilverPool Modeler;

	public override void Build()
	{
		name = "PKSilverPool";
		BuildModel(typeof(M_PKSilverPool));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PKSilverPool)) as M_PKSilverPool;
		Modeler.Controler = this;
		BuildView("V_PKSilverPool");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PKSilverPool)) as V_PKSilverPool;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
