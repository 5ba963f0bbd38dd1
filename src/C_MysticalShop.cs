/*
 * Controller that builds the mystical shop model and view, wires them together and starts the
 * model; on teardown it unregisters the model's events before the base cleanup.
 */
using UnityEngine;

public class C_MysticalShop : ControlBase {
	public M_MysticalShop Modeler;
	public V_MysticalShop Viewer;
	
	public C_MysticalShop(){}
	
	public override void Build ()
	{
		name = "MysticalShop";
		
		BuildModel (typeof(M_MysticalShop));
		Modeler = ModelerGameObj.GetComponent (typeof(M_MysticalShop)) as M_MysticalShop;
		Modeler.Controler = this;
		
		BuildView ("V_MysticalShop");
		Viewer = ViewerGameObj.GetComponent (typeof(V_MysticalShop)) as V_MysticalShop;
		Modeler.Viewer = Viewer;
		Modeler.init ();

	}

	public override void Destroy ()
	{
		// Event listeners are removed before base.Destroy, so no server reply reaches a torn-down
		// model.
		Modeler.Destroy ();
		base.Destroy ();
	}
}
