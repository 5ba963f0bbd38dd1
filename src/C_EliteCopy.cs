/*
 * Builds an EliteCopy model under the given parent around an existing viewer object, links model
 * to controller and viewer, then calls init once both links are set.
 */
using UnityEngine;

public class C_EliteCopy :ControlBase {

    public V_EliteCopy Viewer;

    public M_EliteCopy Modeler;
	
	public void Build(GameObject _viewer,Transform _parent) {
        name = "EliteCopy";

        GameObject insModel = this.BuildModel(typeof(M_EliteCopy));
        insModel.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_EliteCopy)) as M_EliteCopy;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_EliteCopy)) as V_EliteCopy;
        Modeler.Viewer = Viewer;
		Modeler.init ();
    }
}
