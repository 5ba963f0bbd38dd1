/*
 * Assembles the level-up popup: builds the M_LevelUp model and V_LevelUp view, links the model to
 * both, then calls the model's init.
 */
using System.Collections;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class C_LevelUp : ControlBase {
    
    public V_LevelUp Viewer;
    public M_LevelUp Modeler;

    // Initialize
    public override void Build()
    {
        this.name = "LevelUp";

        // Build the Modeler
        this.BuildModel(typeof(M_LevelUp));
        this.Modeler = this.ModelerGameObj.GetComponent( typeof(M_LevelUp) ) as M_LevelUp;
        this.Modeler.Controler = this;

        // Build the View
        this.BuildView("V_LevelUp");
        // The model needs this view before init, which adds the confirm listener and fills the
        // labels.
        this.Viewer = this.ViewerGameObj.GetComponent( typeof(V_LevelUp) ) as V_LevelUp;
        // Set reference
        this.Modeler.Viewer = this.Viewer;
		
        // UI Event handling
		this.Modeler.init();
    }
}
