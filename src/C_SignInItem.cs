/*
 * Controller for a single sign-in entry built onto a view object supplied by the caller, with its
 * model parented under _parent. Destroy releases the model before the base teardown.
 */
using UnityEngine;

public class C_SignInItem : ControlBase
{
	public V_SignInItem Viewer;
	public M_SignInItem Modeler;

	public C_SignInItem ()
	{
	}

	public void Build(GameObject _viewer,Transform _parent)
	{
		name="SignItem";
		GameObject go=this.BuildModel(typeof(M_SignInItem));
		go.transform.parent=_parent;
		Modeler=ModelerGameObj.GetComponent(typeof(M_SignInItem)) as M_SignInItem;
		Modeler.Controler=this;
		
		//View  parent
		this.ViewerGameObj=_viewer;
		Viewer=ViewerGameObj.GetComponent(typeof(V_SignInItem)) as V_SignInItem;
		Modeler.Viewer=Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}


}
