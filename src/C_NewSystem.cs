/*
 * Controller that builds the new-system notice model and view and calls init to wire the button;
 * the content comes later through the model's setInfo.
 */
using UnityEngine;

public class C_NewSystem : ControlBase {
	
	public V_NewSystem Viewer;
	public M_NewSystem Modeler;
	
	public C_NewSystem(){}
	
	public override void Build(){
		name = "NewSystem";
		
		BuildModel (typeof(M_NewSystem));
		Modeler = ModelerGameObj.GetComponent (typeof(M_NewSystem)) as M_NewSystem;
		Modeler.Controler = this;
		
		BuildView("V_NewSystem");
		Viewer = ViewerGameObj.GetComponent (typeof(V_NewSystem)) as V_NewSystem;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
