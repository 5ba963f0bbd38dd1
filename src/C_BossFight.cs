/*
 * Builds the M_BossFight model, then the V_BossFight view, and gives the model both its controller
 * and its view before init runs.
 */
using UnityEngine;

public class C_BossFight : ControlBase
{
	public V_BossFight Viewer;
	public M_BossFight Modeler;

	public override void Build()
	{
		name = "BossFight";
		BuildModel(typeof(M_BossFight));
		Modeler = ModelerGameObj.GetComponent(typeof(M_BossFight)) as M_BossFight;
		Modeler.Controler = this;
		BuildView("V_BossFight");
		Viewer = ViewerGameObj.GetComponent(typeof(V_BossFight)) as V_BossFight;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	/// <summary>
	/// The model is destroyed first, while the base still holds its objects.
	/// </summary>
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
