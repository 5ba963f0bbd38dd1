/*
 * Creates the M_TreasureStrength model, links it to this controller and loads the
 * V_TreasureStrength view into it before init. Destroy clears the model before the base cleanup.
 */
using UnityEngine;

public class C_TreasureStrength : ControlBase
{
	public V_TreasureStrength Viewer;

	public M_TreasureStrength Modeler;

	public C_TreasureStrength()
	{
	}

	public override void Build()
	{
		this.name = "C_TreasureStrength";
		base.BuildModel(typeof(M_TreasureStrength));
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_TreasureStrength)) as M_TreasureStrength;
		this.Modeler.Controler = this;
		base.BuildView("V_TreasureStrength");
		this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_TreasureStrength)) as V_TreasureStrength;
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
