/*
 * Creates the MoneyTree model and V_MoneyTree view, gives the model its controller and viewer, and
 * calls init only after both are assigned.
 */
using UnityEngine;

public class C_MoneyTree :ControlBase {

    public V_MoneyTree Viewer;
    public M_MoneyTree Modeler;

    public override void Build() {
        name = "MoneyTree";

        this.BuildModel(typeof(M_MoneyTree));
        Modeler = ModelerGameObj.GetComponent(typeof(M_MoneyTree)) as M_MoneyTree;
        Modeler.Controler = this;

        this.BuildView("V_MoneyTree");
        Viewer = ViewerGameObj.GetComponent(typeof(V_MoneyTree)) as V_MoneyTree;
        Modeler.Viewer = Viewer;
        Modeler.init();

    }
}
