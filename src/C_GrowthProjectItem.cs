/*
 * Controller for one growth-project list entry. Unlike a screen controller, it receives an already
 * created view object and a parent transform. The model object is parented under that transform
 * and linked both ways, and it is initialised last, once its view is set.
 */
using UnityEngine;


public class C_GrowthProjectItem : ControlBase
{
    public V_GrowthProjectItem Viewer;
    public M_GrowthProjectItem Modeler;

    public C_GrowthProjectItem()
    {
    }

    public void Build(GameObject _viewer,Transform _parent)
    {
        name = "GrowthProjectItem";

        GameObject go = BuildModel(typeof(M_GrowthProjectItem));
        go.transform.parent = _parent;

        Modeler = ModelerGameObj.GetComponent(typeof(M_GrowthProjectItem)) as M_GrowthProjectItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GrowthProjectItem)) as V_GrowthProjectItem;
        Modeler.Viewer = Viewer;
        
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }

}
