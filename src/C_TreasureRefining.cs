/*
 * Creates the M_TreasureRefining model, links it to this controller and loads the
 * V_TreasureRefining view into it before init. Destroy clears the model before the base cleanup.
 */
using UnityEngine;

public class C_TreasureRefining : ControlBase
{
	public V_TreasureRefining Viewer;

	public M_TreasureRefining Modeler;

	public C_TreasureRefining()
	{
	}

	public override void Build()
	{
		this.name = "C_TreasureRefining";
		base.BuildModel(typeof(M_TreasureRefining));
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_TreasureRefining)) as M_TreasureRefining;
		this.Modeler.Controler = this;
		base.BuildView("V_TreasureRefining");
		this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_TreasureRefining)) as V_TreasureRefining;
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
