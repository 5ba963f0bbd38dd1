/*
 * Builds an ActivityCopy model under the given parent around an existing viewer object, links
 * model to controller and viewer, then calls init only after both links are set.
 */
using UnityEngine;

public class C_ActivityCopy :ControlBase {

    public V_ActivityCopy Viewer;

    public M_ActivityCopy Modeler;
	
	public void Build(GameObject _viewer,Transform _parent) {
        name = "ActivityCopy";

        GameObject insModel = this.BuildModel(typeof(M_ActivityCopy));
        insModel.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_ActivityCopy)) as M_ActivityCopy;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_ActivityCopy)) as V_ActivityCopy;
        Modeler.Viewer = Viewer;
		Modeler.init ();
    }
}
