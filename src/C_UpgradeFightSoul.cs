/*
 * Builds the fight-soul upgrade screen: creates the M_UpgradeFightSoul model object, loads the
 * V_UpgradeFightSoul view, gives the model references to this controller and the view, then calls
 * its init.
 */
using UnityEngine;

public class C_UpgradeFightSoul : ControlBase 
{
	public V_UpgradeFightSoul Viewer;
	
	public M_UpgradeFightSoul Modeler;
	
	public override void Build()
    {
        name = "UpgradeFightSoul";
		
		BuildModel(typeof(M_UpgradeFightSoul));
		Modeler = ModelerGameObj.GetComponent(typeof(M_UpgradeFightSoul)) as M_UpgradeFightSoul;
		Modeler.Controler = this;
		
		BuildView("V_UpgradeFightSoul");
		Viewer = ViewerGameObj.GetComponent(typeof(V_UpgradeFightSoul)) as V_UpgradeFightSoul;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
    }
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
