/*
 * Wires one task row: the model is built under the given parent, but the view is the row object
 * passed in. init runs last because it binds that view's button.
 */
using UnityEngine;
public class C_TaskItem : ControlBase {
    public V_TaskItem Viewer;
    public M_TaskItem Modeler;
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "TaskItem";

		GameObject m = BuildModel(typeof(M_TaskItem));
		m.transform.parent=_parent;

        Modeler = ModelerGameObj.GetComponent(typeof(M_TaskItem)) as M_TaskItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_TaskItem)) as V_TaskItem;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }
    public override void Destroy()
    {
        Modeler.Destroy();

        base.Destroy();
    }
}
