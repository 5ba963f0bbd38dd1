/*
 * Controller for prop-item tips with two ways to build. The parameterless override creates its own
 * view by name. The overload adopts a view object from the caller and parents the model under a
 * given transform.
 */
using UnityEngine;

public class C_PropItemTips : ControlBase
{
	public V_PropItemTips Viewer;
	public M_PropItemTips Modeler;

	public C_PropItemTips ()
	{
	}

	public override void Build()
	{
		name="PropItemTips";
		BuildModel (typeof(M_PropItemTips));
		Modeler=ModelerGameObj.GetComponent (typeof(M_PropItemTips)) as M_PropItemTips;
		Modeler.Controler=this;
		
		//View
		BuildView ("V_PropItemTips");
		Viewer=ViewerGameObj.GetComponent (typeof(V_PropItemTips)) as V_PropItemTips;
		Modeler.Viewer=Viewer;
		Modeler.init ();
	}

	/// <summary>
	/// This overload creates no view; Viewer ends up null if _viewer has no V_PropItemTips
	/// component.
	/// </summary>
	public void Build(GameObject _viewer,Transform _parent)
	{
		name="PropItemTips";
		GameObject go=this.BuildModel(typeof(M_PropItemTips));
		go.transform.parent=_parent;
		Modeler=ModelerGameObj.GetComponent(typeof(M_PropItemTips)) as M_PropItemTips;
		Modeler.Controler=this;
		
		//View  parent
		this.ViewerGameObj=_viewer;
		Viewer=ViewerGameObj.GetComponent(typeof(V_PropItemTips)) as V_PropItemTips;
		Modeler.Viewer=Viewer;
		Modeler.init();
	}
}
