/*
 * Controller for role creation: builds the M_CreatRole model and the V_CreatRole view, links each
 * to the other, then starts the model.
 */
using UnityEngine;

public class C_CreatRole : ControlBase
{
    public M_CreatRole Modeler;
    public V_CreatRole Viewer;

    public C_CreatRole()
    {
    }

    public override void Build()
    {
        this.name = "CreatRole";

        this.BuildModel(typeof(M_CreatRole));
        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_CreatRole)) as M_CreatRole;
        this.Modeler.Controler = this;

        this.BuildView("V_CreatRole");
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_CreatRole)) as V_CreatRole;
        this.Modeler.Viewer = this.Viewer;

        // init wires the view's buttons, so it must run after Viewer is assigned above.
        this.Modeler.init();
    }

}
