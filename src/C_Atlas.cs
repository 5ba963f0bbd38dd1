/*
 * Creates the M_Atlas model and links it to this controller, then builds the V_Atlas view and
 * hands it over before calling init, which relies on both links. Destroy clears the model before
 * the base cleanup.
 */
using UnityEngine;

public class C_Atlas : ControlBase
{
	public V_Atlas Viewer;

	public M_Atlas Modeler;

	public C_Atlas()
	{
	}

	public override void Build()
	{
		this.name = "Atlas";
		base.BuildModel(typeof(M_Atlas));
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_Atlas)) as M_Atlas;
		this.Modeler.Controler = this;
		base.BuildView("V_Atlas");
		this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_Atlas)) as V_Atlas;
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
