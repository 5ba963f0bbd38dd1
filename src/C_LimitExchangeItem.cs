/*
 * Assembles one exchange panel. Unlike the screen controllers it builds no view: it takes an
 * already instantiated panel object as its viewer, places the model object under a given parent,
 * then runs the model's init.
 */
using System.Collections;
using SimpleJSON;

using UnityEngine;

using Hashtable = System.Collections.Hashtable;
public class C_LimitExchangeItem : ControlBase {
    
    public V_LimitExchangeItem Viewer;
    public M_LimitExchangeItem Modeler;

    // Initialize
    public void Build(GameObject _viewer, Transform _parent)
    {
        this.name = "LimitExchangeItem";

        // Build the Modeler
        GameObject _modelerObj = this.BuildModel(typeof(M_LimitExchangeItem));
        // BuildModel returns the model object; in setItemList the parent is the exchange screen's
        // model.
        _modelerObj.transform.parent = _parent;

        this.Modeler = this.ModelerGameObj.GetComponent( typeof(M_LimitExchangeItem) ) as M_LimitExchangeItem;
        this.Modeler.Controler = this;

        // Build the View
        this.ViewerGameObj = _viewer;
        this.Viewer = this.ViewerGameObj.GetComponent( typeof(V_LimitExchangeItem) ) as V_LimitExchangeItem;
        // Set reference
        this.Modeler.Viewer = this.Viewer;

        this.Modeler.init();
    }

    public override void Destroy() {
        this.Modeler.Destroy();

        base.Destroy();
    }
}
