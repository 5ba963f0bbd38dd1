/*
 * Builds the refine screen by creating its model, building the named view, linking both and
 * initialising the model.
 */
using UnityEngine;

public class C_Refine : ControlBase
{
	
	public V_Refine Viewer;
	
	public M_Refine Modeler;
	
	
	public override void Build ()
	{
		name = "Refine";
		
		BuildModel(typeof(M_Refine));
		
		Modeler = ModelerGameObj.GetComponent(typeof(M_Refine)) as M_Refine;
		Modeler.Controler = this;
		
		BuildView("V_Refine");
		
		Viewer = ViewerGameObj.GetComponent(typeof(V_Refine)) as V_Refine;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
	}
	
	
	public override void Destroy ()
	{
		// Model cleanup runs first, then base teardown.
		Modeler.Destroy();
		
		base.Destroy ();
	}
}
