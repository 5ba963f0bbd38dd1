/*
 * Controls one pet skill entry on a view object the caller already created. It builds only the
 * model, parented under the given transform, and sets the controller and view links before init.
 * Destroy cleans the model up before base teardown.
 */
using UnityEngine;

public class C_PetSkillItem : ControlBase {

	public V_PetSkillItem Viewer;  //宠物技能
	public M_PetSkillItem Modeler;
	
	public void Build(GameObject _viewer , Transform _parent)
	{
		name = "PetSkillItem";
		GameObject obj = BuildModel (typeof(M_PetSkillItem));
		obj.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetSkillItem)) as M_PetSkillItem;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer ;
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetSkillItem)) as V_PetSkillItem;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
	
	/// <summary>
	/// Toggles the view's GameObject; the model object is left as it is.
	/// </summary>
	public void setViewActive(bool flag)
	{
		Viewer.gameObject.active = flag;
	}

	
}
