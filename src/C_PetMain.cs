/*
 * Builds the main pet screen by creating its model and named view and cross-linking them before
 * calling init. Destroy releases the model before base teardown.
 */
using UnityEngine;

public class C_PetMain : ControlBase {
	
	public V_PetMain Viewer;
	public M_PetMain Modeler;
	
	public override void Build()
	{
		name = "PetMain";
		BuildModel (typeof(M_PetMain));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetMain)) as M_PetMain;
		Modeler.Controler = this;
		
		BuildView ("V_PetMain");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetMain)) as V_PetMain;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
