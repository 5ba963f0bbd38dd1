/*
 * Assembles the limited exchange screen from an M_LimitExchange model and a V_LimitExchange view,
 * links them, then calls init, which sends the first request. Destroy unsubscribes the model from
 * replies before the base teardown.
 */
using System.Collections;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class C_LimitExchange : ControlBase {
    
    public V_LimitExchange Viewer;
    public M_LimitExchange Modeler;

    // Initialize
    public override void Build()
    {
        this.name = "LimitExchange";

        // Build the Modeler
        this.BuildModel(typeof(M_LimitExchange));
        this.Modeler = this.ModelerGameObj.GetComponent( typeof(M_LimitExchange) ) as M_LimitExchange;
        this.Modeler.Controler = this;

        // Build the View
        this.BuildView("V_LimitExchange");
        this.Viewer = this.ViewerGameObj.GetComponent( typeof(V_LimitExchange) ) as V_LimitExchange;
        // Set reference
        this.Modeler.Viewer = this.Viewer;

        // Must follow the Viewer assignment because init reads the view's buttons.
        this.Modeler.init();
    }

    public override void Destroy() {
        this.Modeler.Destroy();

        base.Destroy();
    }
}
