/*
 * Builds the window shown after a lost occupy fight. The model is created, the view is loaded and
 * attached, and init runs last so the view is already set. Destroy cleans up the model and then
 * the base.
 */
using UnityEngine;

public class C_OccupyFightLost : ControlBase {
	public V_OccupyFightLost Viewer;
	public M_OccupyFightLost Modeler;
	
	public override void Build()
	{
		this.name = "OccupyFightLost";
		BuildModel(typeof(M_OccupyFightLost));
		Modeler = ModelerGameObj.GetComponent(typeof(M_OccupyFightLost)) as M_OccupyFightLost;
		Modeler.Controler = this;
		
		BuildView("V_OccupyFightLost");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_OccupyFightLost)) as V_OccupyFightLost;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
	
}
