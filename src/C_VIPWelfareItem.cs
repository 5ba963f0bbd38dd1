/*
 * Wires one gift row to a view object that is already instantiated instead of building a view,
 * parenting the model object under the given transform; Build does not call init, so the caller
 * must call Modeler.init.
 */
using UnityEngine;

public class C_VIPWelfareItem : ControlBase {
    public V_VIPWelfareItem Viewer;
    public M_VIPWelfareItem Modeler;

    public void Build(GameObject _viewer, Transform _parent) {
        this.name = "VIPWelfareItem";
        GameObject _gm = this.BuildModel(typeof(M_VIPWelfareItem));
        _gm.transform.parent = _parent;
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_VIPWelfareItem)) as M_VIPWelfareItem;
        Modeler.Controler = this;
        ViewerGameObj = _viewer;
        Viewer = this.ViewerGameObj.GetComponent(typeof(V_VIPWelfareItem)) as V_VIPWelfareItem;
        Modeler.Viewer = Viewer;

    }
}
