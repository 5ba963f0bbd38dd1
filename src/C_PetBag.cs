/*
 * Builds the pet bag screen. It creates the model, links the model back to this controller, builds
 * the V_PetBag view, hands the view to the model and only then calls init, because init wires the
 * view's buttons. Destroy drops the model's event subscriptions before base teardown.
 */
using UnityEngine;

public class C_PetBag : ControlBase {
	
	public V_PetBag Viewer;
	public M_PetBag Modeler;
	
	public override void Build()
	{
		name = "PetBag";
		BuildModel (typeof(M_PetBag));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetBag)) as M_PetBag;
		Modeler.Controler = this;
		
		BuildView ("V_PetBag");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetBag)) as V_PetBag;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}

}
