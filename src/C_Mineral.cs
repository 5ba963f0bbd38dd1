/*
 * Builds the mineral window. It creates the M_Mineral model, loads V_Mineral, links the model to
 * both, and then calls init. Destroy tears down the model before the base.
 */
using UnityEngine;

public class C_Mineral : ControlBase {

	public V_Mineral Viewer;
	public M_Mineral Modeler;

	public override void Build()
	{
		this.name = "Mineral";
		BuildModel(typeof(M_Mineral));
		Modeler = ModelerGameObj.GetComponent(typeof(M_Mineral)) as M_Mineral;
		Modeler.Controler = this;
		
		BuildView("V_Mineral");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_Mineral)) as V_Mineral;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
	
	
}
