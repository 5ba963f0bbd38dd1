/*
 * Builds one chat row. The M_ChatItem model is created and parented under the given transform,
 * while the view is the object passed in, not one built here. init runs after both links are set
 * because it binds the view's icon button.
 */
using UnityEngine;

public class C_ChatItem : ControlBase
{
    public V_ChatItem Viewer;
    public M_ChatItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "ChatItem";
        GameObject model = BuildModel(typeof(M_ChatItem));
        model.transform.parent = _parent;
        Modeler = this.ModelerGameObj.GetComponent(typeof(M_ChatItem)) as M_ChatItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_ChatItem)) as V_ChatItem;
        Modeler.Viewer = Viewer;

        Modeler.init();

    }
}
