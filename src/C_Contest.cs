/*
 * Builds the contest screen: creates the M_Contest model and V_Contest view, links the model to
 * this controller and the view, then calls init. Destroy lets the model clean up before the base
 * teardown runs.
 */
using UnityEngine;

public class C_Contest : ControlBase
{
    public V_Contest Viewer;
    public M_Contest Modeler;

    public override void Build()
    {
        name = "Contest";
        BuildModel(typeof(M_Contest));
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_Contest)) as M_Contest;
        Modeler.Controler = this;

        BuildView("V_Contest");
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_Contest)) as V_Contest;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }
    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
