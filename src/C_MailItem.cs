/*
 * Takes a V_MailItem object from the caller and parents a new M_MailItem model under _parent,
 * linking them before init; it has no Destroy override.
 */
using UnityEngine;

public class C_MailItem : ControlBase
{
	public V_MailItem Viewer;
	public M_MailItem Modeler;

	public void Build(GameObject _viewer, Transform _parent)
	{
		name = "MailItem";
		GameObject _model = BuildModel(typeof(M_MailItem));
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_MailItem)) as M_MailItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_MailItem)) as V_MailItem;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
