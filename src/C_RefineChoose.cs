/*
 * Creates the refine-choice screen: it builds the model and the named view, cross-links them, and
 * initialises the model.
 */
using UnityEngine;

public class C_RefineChoose : ControlBase
{
	
	public V_RefineChoose Viewer;
	
	public M_RefineChoose Modeler;
	
	
	public override void Build ()
	{
		name = "RefineChoose";
		
		BuildModel(typeof(M_RefineChoose));
		
		Modeler = ModelerGameObj.GetComponent(typeof(M_RefineChoose)) as M_RefineChoose;
		Modeler.Controler = this;
		
		BuildView("V_RefineChoose");
		
		Viewer = ViewerGameObj.GetComponent(typeof(V_RefineChoose)) as V_RefineChoose;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
	}
	
	
	public override void Destroy ()
	{
		// Lets the model release its resources ahead of the base destruction.
		Modeler.Destroy();
		
		base.Destroy ();
	}
}
