/*
 * Creates the M_Bag model and links it to this controller, then loads the V_Bag view and passes it
 * to the model before init. Destroy clears the model first, then the base.
 */
using UnityEngine;

public class C_Bag : ControlBase
{
	public V_Bag Viewer;

	public M_Bag Modeler;

	public C_Bag()
	{
	}

	public override void Build()
	{
		this.name = "C_Bag";
		base.BuildModel(typeof(M_Bag));
		this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_Bag)) as M_Bag;
		this.Modeler.Controler = this;
		base.BuildView("V_Bag");
		this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_Bag)) as V_Bag;
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
