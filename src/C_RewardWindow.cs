/*
 * Controller for the reward window. Build with a view object parents the new model under _parent
 * and links model, controller and view before calling init.
 */
using UnityEngine;

public class C_RewardWindow:ControlBase
{
	public V_RewardWindow Viewer;
	public M_RewardWindow Modeler;
	
	public C_RewardWindow()
	{
	}
	
	public override void Build()
	{
	}
	
	public void Build(GameObject _viewer,Transform _parent)
	{
		name="RewardWindow";
		GameObject go=this.BuildModel(typeof(M_RewardWindow));
		go.transform.parent=_parent;
		Modeler=ModelerGameObj.GetComponent(typeof(M_RewardWindow)) as M_RewardWindow;
		Modeler.Controler=this;
		
		//View  parent
		this.ViewerGameObj=_viewer;
		Viewer=ViewerGameObj.GetComponent(typeof(V_RewardWindow)) as V_RewardWindow;
		Modeler.Viewer=Viewer;
		Modeler.init();
	}
}
