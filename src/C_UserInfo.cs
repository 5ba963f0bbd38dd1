/*
 * Builds the user-info panel the same way as the other controllers, and on teardown calls the
 * model's Destroy so its Php_11_2 listener is removed before the base teardown runs.
 */
using UnityEngine;

public class C_UserInfo : ControlBase {
    public V_UserInfo Viewer;
    public M_UserInfo Modeler;

    public override void Build() {
        this.name = "UserInfo";
        this.BuildModel(typeof(M_UserInfo));
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_UserInfo)) as M_UserInfo;
        Modeler.Controler = this;
        this.BuildView("V_UserInfo");
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_UserInfo)) as V_UserInfo;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy() {
        Modeler.Destroy();
        base.Destroy();
    }
}
