/*
 * Creates the MoneyTreeRewards model and view, links the model to this controller and the viewer
 * before calling init, and on Destroy lets the model tear down before the base cleanup.
 */
using UnityEngine;

public class C_MoneyTreeRewards :ControlBase {

    public V_MoneyTreeRewards Viewer;
    public M_MoneyTreeRewards Modeler;

    public override void Build() {
        name = "MoneyTreeRewards";

        this.BuildModel(typeof(M_MoneyTreeRewards));
        Modeler = ModelerGameObj.GetComponent(typeof(M_MoneyTreeRewards)) as M_MoneyTreeRewards;
        Modeler.Controler = this;

        this.BuildView("V_MoneyTreeRewards");
        Viewer = ViewerGameObj.GetComponent(typeof(V_MoneyTreeRewards)) as V_MoneyTreeRewards;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }

    public override void Destroy() {
        Modeler.Destroy();
        base.Destroy();
    }

}
