using UnityEngine;

/// <summary>
/// One damage pop-up over the boss: uses the view it is given and puts its model under the parent;
/// the caller runs Modeler.init.
/// </summary>
public class C_BossDrop : ControlBase
{
	public V_BossDrop Viewer;
	public M_BossDrop Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "BossDrop";
		GameObject _model = BuildModel(typeof(M_BossDrop));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_BossDrop)) as M_BossDrop;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_BossDrop)) as V_BossDrop;
		Modeler.Viewer = Viewer;
	}
}
