/*
 * Builds one contest reward row. The M_ContestRewardItem model is created and parented under the
 * given transform, while the view is the existing object passed in rather than one built here.
 * init runs only after the controller and view links are set.
 */
using UnityEngine;

public class C_ContestRewardItem : ControlBase
{
    public V_ContestRewardItem Viewer;
    public M_ContestRewardItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "ContestRewardItem";
        GameObject model = BuildModel(typeof(M_ContestRewardItem));
        model.transform.parent = _parent;
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_ContestRewardItem)) as M_ContestRewardItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_ContestRewardItem)) as V_ContestRewardItem;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }
}
