/*
 * Creates the people-info model and view, cross-links them with this controller, then starts the
 * model; init runs last because it wires the view's buttons and needs Viewer set.
 */
using UnityEngine;

public class C_PeopleInfo : ControlBase {
    public V_PeopleInfo Viewer;
    public M_PeopleInfo Modeler;

    public override void Build() {
        this.name = "PeopleInfo";
        this.BuildModel(typeof(M_PeopleInfo));
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_PeopleInfo)) as M_PeopleInfo;
        Modeler.Controler = this;
        this.BuildView("V_PeopleInfo");
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_PeopleInfo)) as V_PeopleInfo;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
