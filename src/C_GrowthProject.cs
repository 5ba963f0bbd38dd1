/*
 * Controller for the growth-project screen. Build creates the model component and links it back to
 * this controller, then loads the V_GrowthProject view and hands it to the model. It calls init
 * only after both links exist. Destroy tears down the model before the base.
 */
using UnityEngine;


public class C_GrowthProject : ControlBase
{
    public V_GrowthProject Viewer;
    public M_GrowthProject Modeler;
    
    public C_GrowthProject()
    {

    }

    public override void Build()
    {
        name = "GrowthProject";
        
        BuildModel(typeof(M_GrowthProject));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GrowthProject)) as M_GrowthProject;
        Modeler.Controler = this;
        
        BuildView("V_GrowthProject");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GrowthProject)) as V_GrowthProject;
        Modeler.Viewer = Viewer;
        
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
