/*
 * Controller for the trial tower screen: Build creates the model and the V_TrialTower view and
 * links them both ways.
 */
using UnityEngine;

public class C_TrialTower : ControlBase
{
	public V_TrialTower Viewer;
	public M_TrialTower Modeler;
	
    public C_TrialTower() 
    {

    }
	
    public override void Build()
	{
        name = "TrialTower";

        BuildModel(typeof(M_TrialTower));
        Modeler = ModelerGameObj.GetComponent(typeof(M_TrialTower)) as M_TrialTower;
        Modeler.Controler = this;

        
        BuildView("V_TrialTower");
        Viewer = ViewerGameObj.GetComponent(typeof(V_TrialTower)) as V_TrialTower;
        Modeler.Viewer = Viewer;

		// Called only after Modeler.Viewer and Modeler.Controler are both set.
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
