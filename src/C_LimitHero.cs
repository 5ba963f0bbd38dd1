/*
 * Assembles the limit hero screen from an M_LimitHero model and a V_LimitHero view, links the
 * model to both, then runs its init; Destroy lets the model clean up before the base teardown.
 */
using System.Collections;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class C_LimitHero : ControlBase {
    
    public V_LimitHero Viewer;
    public M_LimitHero Modeler;

    // Initialize
    public override void Build()
    {
        this.name = "LimitHero";

        // Build the Modeler
        this.BuildModel(typeof(M_LimitHero));
        this.Modeler = this.ModelerGameObj.GetComponent( typeof(M_LimitHero) ) as M_LimitHero;
        this.Modeler.Controler = this;

        // Build the View
        this.BuildView("V_LimitHero");
        // The Viewer must be set on the model before init runs.
        this.Viewer = this.ViewerGameObj.GetComponent( typeof(V_LimitHero) ) as V_LimitHero;
        // Set reference
        this.Modeler.Viewer = this.Viewer;
		
        // UI Event handling
		this.Modeler.init();
    }
    
    public override void Destroy() {
        this.Modeler.Destroy();

        base.Destroy();
    }
}
