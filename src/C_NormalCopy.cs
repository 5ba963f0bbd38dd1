/*
 * Builds a NormalCopy model under the given parent around an existing viewer object, links model
 * to controller and viewer, then calls init once both links are set.
 */
using UnityEngine;

public class C_NormalCopy :ControlBase {

    public V_NormalCopy Viewer;

    public M_NormalCopy Modeler;
	
	public void Build(GameObject _viewer,Transform _parent) {
        name = "NormalCopy";

        GameObject insModel = this.BuildModel(typeof(M_NormalCopy));
        insModel.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_NormalCopy)) as M_NormalCopy;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_NormalCopy)) as V_NormalCopy;
        Modeler.Viewer = Viewer;
		Modeler.init ();
    }
}
