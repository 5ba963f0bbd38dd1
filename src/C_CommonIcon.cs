/*
 * Links an icon model to a view object the caller already owns. Build parents the new model under
 * _parent and connects model, controller and view before init.
 */
using UnityEngine;

public class C_CommonIcon : ControlBase
{
	public V_CommonIcon Viewer;
	public M_CommonIcon Modeler;

	public C_CommonIcon ()
	{
	}

	public void Build(GameObject _viewer,Transform _parent)
	{
		name="CommonIcon";
		GameObject go=this.BuildModel(typeof(M_CommonIcon));
		go.transform.parent=_parent;
		Modeler=ModelerGameObj.GetComponent(typeof(M_CommonIcon)) as M_CommonIcon;
		Modeler.Controler=this;
		
		//View  parent
		this.ViewerGameObj=_viewer;
		Viewer=ViewerGameObj.GetComponent(typeof(V_CommonIcon)) as V_CommonIcon;
		Modeler.Viewer=Viewer;
		// init runs only once the model holds both its controller and its view.
		Modeler.init();
	}
	
	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
