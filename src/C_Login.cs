/*
 * Controller for login: builds the M_Login model and the V_Login view, links them, then starts the
 * model.
 */
using UnityEngine;

public class C_Login : ControlBase
{
    public M_Login Modeler;
    public V_Login Viewer;

    public C_Login()
    {
    }

    public override void Build()
    {
        this.name = "Login";

        this.BuildModel(typeof(M_Login));
        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_Login)) as M_Login;
        this.Modeler.Controler = this;

        this.BuildView("V_Login");
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_Login)) as V_Login;
        this.Modeler.Viewer = this.Viewer;

        // Runs last, once the model holds both this controller and the view.
        this.Modeler.init();
    }

}
