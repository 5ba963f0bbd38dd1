/*
 * Creates the ElitePoint model and its V_ElitePoint view, points the model at this controller and
 * the viewer, then runs the model's init last, after both links exist.
 */
using UnityEngine;

public class C_ElitePoint :ControlBase {

    public V_ElitePoint Viewer;
    public M_ElitePoint Modeler;

    public override void Build() {
        name = "ElitePoint";

        this.BuildModel(typeof(M_ElitePoint));
        Modeler = ModelerGameObj.GetComponent(typeof(M_ElitePoint)) as M_ElitePoint;
        Modeler.Controler = this;

        this.BuildView("V_ElitePoint");
        Viewer = ViewerGameObj.GetComponent(typeof(V_ElitePoint)) as V_ElitePoint;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
