/*
 * Builds the HunterSoul screen: creates the M_HunterSoul model object, loads the V_HunterSoul
 * view, gives the model this controller and the view, then calls the model's init.
 */
using UnityEngine;

public class C_HunterSoul : ControlBase 
{
	public V_HunterSoul Viewer;
	
	public M_HunterSoul Modeler;
	
	public override void Build()
    {
        name = "HunterSoul";
		
		BuildModel(typeof(M_HunterSoul));
		Modeler = ModelerGameObj.GetComponent(typeof(M_HunterSoul)) as M_HunterSoul;
		Modeler.Controler = this;
		
		BuildView("V_HunterSoul");
		Viewer = ViewerGameObj.GetComponent(typeof(V_HunterSoul)) as V_HunterSoul;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
    }
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
