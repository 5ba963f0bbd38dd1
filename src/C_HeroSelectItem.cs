/*
 * Builds one hero-selection row. It creates the model under the given parent and takes an already
 * existing viewer object from the caller. It then links the three parts and initialises the model.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class C_HeroSelectItem : ControlBase
{
    public V_HeroSelectItem Viewer;

    public M_HeroSelectItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "HeroSelectItem";

        GameObject modelerGo = BuildModel(typeof(M_HeroSelectItem));
        modelerGo.transform.parent = _parent;

        Modeler = ModelerGameObj.GetComponent(typeof(M_HeroSelectItem)) as M_HeroSelectItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;

        Viewer = ViewerGameObj.GetComponent(typeof(V_HeroSelectItem)) as V_HeroSelectItem;
        // The model's init reads Viewer.Check, so this link has to be in place before the call
        // below.
        Modeler.Viewer = Viewer;

        Modeler.init();
    }


    public void setViewActive(bool flag)
    {
        Viewer.gameObject.SetActive(flag);
    }
}
