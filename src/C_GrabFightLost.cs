/*
 * Builds the window shown after a lost grab fight. The model is created and linked to the
 * controller, then the view is loaded and handed to the model, and only then does init wire the
 * buttons. Destroy lets the model unregister its listener first.
 */
using UnityEngine;

public class C_GrabFightLost : ControlBase {

	public V_GrabFightLost Viewer;
	public M_GrabFightLost Modeler;

	public override void Build()
	{
		this.name = "GrabFightLost";
		BuildModel(typeof(M_GrabFightLost));
		Modeler = ModelerGameObj.GetComponent(typeof(M_GrabFightLost)) as M_GrabFightLost;
		Modeler.Controler = this;
		
		BuildView("V_GrabFightLost");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_GrabFightLost)) as V_GrabFightLost;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
	
}
