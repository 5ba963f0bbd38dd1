/*
 * Builds one contest enemy row. The M_ContestEnemyItem model is created and parented under the
 * given transform, while the view is the existing object passed in rather than one built here.
 * init runs only after the controller and view links are set.
 */
using UnityEngine;

public class C_ContestEnemyItem : ControlBase
{
    public V_ContestEnemyItem Viewer;
    public M_ContestEnemyItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "ContestEnemyItem";
        GameObject model = BuildModel(typeof(M_ContestEnemyItem));
        model.transform.parent = _parent;
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_ContestEnemyItem)) as M_ContestEnemyItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_ContestEnemyItem)) as V_ContestEnemyItem;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }
}
