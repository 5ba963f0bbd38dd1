/*
 * Builds one good-selection row. It creates the model under the caller's parent and adopts a
 * viewer object the caller supplies, instead of building one. It then links controller, model and
 * view and calls the model's init.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class C_GoodSelectItem : ControlBase
{
    public V_GoodSelectItem Viewer;

    public M_GoodSelectItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GoodSelectItem";

        GameObject modelerGo = BuildModel(typeof(M_GoodSelectItem));
        modelerGo.transform.parent = _parent;

        Modeler = ModelerGameObj.GetComponent(typeof(M_GoodSelectItem)) as M_GoodSelectItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;

        Viewer = ViewerGameObj.GetComponent(typeof(V_GoodSelectItem)) as V_GoodSelectItem;
        // The viewer must be set on the model before init, because init subscribes to the viewer's
        // checkbox.
        Modeler.Viewer = Viewer;

        Modeler.init();
    }
    

    public void setViewActive(bool flag)
    {
        Viewer.gameObject.SetActive(flag);
    }
}
