/*
 * Takes a V_GeneralPic object made by the caller rather than building a view, parents a new
 * M_GeneralPic model under _parent, and links them before init; Destroy removes the model first.
 */
using UnityEngine;

public class C_GeneralPic : ControlBase
{
	public V_GeneralPic Viewer;
	public M_GeneralPic Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "GeneralPic";
		GameObject _model = BuildModel(typeof(M_GeneralPic));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralPic)) as M_GeneralPic;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralPic)) as V_GeneralPic;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
