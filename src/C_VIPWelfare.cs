/*
 * Builds the VIP welfare panel: model first, then the named view prefab, linking both before init
 * sends the gift-list request; Destroy calls the model's Destroy before the base teardown.
 */
using UnityEngine;

public class C_VIPWelfare : ControlBase {
    public V_VIPWelfare Viewer;
    public M_VIPWelfare Modeler;

    public override void Build() {
        this.name = "VIPWelfare";
        this.BuildModel(typeof(M_VIPWelfare));
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_VIPWelfare)) as M_VIPWelfare;
        Modeler.Controler = this;
        this.BuildView("V_VIPWelfare");
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_VIPWelfare)) as V_VIPWelfare;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy() {
        Modeler.Destroy();
        base.Destroy();
    }
}
