/*
 * Builds the daily task screen: creates the M_Task model and the V_Task view, links them both
 * ways, then calls init, which needs the view already assigned.
 */
using UnityEngine;
public class C_Task : ControlBase {
    public V_Task Viewer;
    public M_Task Modeler;
    public override void Build()
    {
        name = "Task";
        BuildModel(typeof(M_Task));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Task)) as M_Task;
        Modeler.Controler = this;

        BuildView("V_Task");
        Viewer = ViewerGameObj.GetComponent(typeof(V_Task)) as V_Task;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }
    public override void Destroy()
    {
        Modeler.Destroy();

        base.Destroy();
    }
}
