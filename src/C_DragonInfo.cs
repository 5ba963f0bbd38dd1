/*
 * Builds the dragon info window. It creates the M_DragonInfo model, loads the V_DragonInfo view,
 * links the model to this controller and the view, and then runs init. Destroy clears the model
 * before the base teardown.
 */
using UnityEngine;

public class C_DragonInfo : ControlBase {

	public V_DragonInfo Viewer;
	public M_DragonInfo Modeler;
	
	public override void Build()
	{
		this.name = "DragonInfo";
		BuildModel(typeof(M_DragonInfo));
		Modeler = ModelerGameObj.GetComponent(typeof(M_DragonInfo)) as M_DragonInfo;
		Modeler.Controler = this;
		
		BuildView("V_DragonInfo");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_DragonInfo)) as V_DragonInfo;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
	
	
}
