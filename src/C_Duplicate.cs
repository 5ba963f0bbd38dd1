/*
 * Builds the Duplicate model at once but its view only on demand: Build links and inits the model,
 * showView creates the viewer and hands it to the model, and show and hide slide that viewer along
 * x instead of deactivating it.
 */
using UnityEngine;

public class C_Duplicate :ControlBase {

    public V_Duplicate Viewer;
    public M_Duplicate Modeler;

    public override void Build() {
        name = "Duplicate";

        this.BuildModel(typeof(M_Duplicate));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Duplicate)) as M_Duplicate;
        Modeler.Controler = this;

        Modeler.init();
    }

    public void showView(string viewname) {
        BuildView(viewname);
        Viewer = ViewerGameObj.GetComponent(typeof(V_Duplicate)) as V_Duplicate;
        Modeler.Viewer = Viewer;
    }

    /// <summary>
    /// Before showView runs there is no viewer, so this does nothing; each show refreshes the
    /// panel.
    /// </summary>
    public override void show() {
        if ( ViewerGameObj != null ) {
            Vector3 pos = ViewerGameObj.transform.localPosition;
            pos.x = 0;
            ViewerGameObj.transform.localPosition = pos;

            Modeler.refreshPanel();
        }
    }

    public override void hide() {
        if ( ViewerGameObj != null ) {
            Vector3 pos = ViewerGameObj.transform.localPosition;
            pos.x = 10000;
            ViewerGameObj.transform.localPosition = pos;
        }
    }

    public override void Destroy() {
        Modeler.Destroy();
        base.Destroy();
    }
}
