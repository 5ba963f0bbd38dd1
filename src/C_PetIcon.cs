/*
 * Controls one pet icon. Build creates a model under the given parent and takes the caller's
 * GameObject as the view rather than building one. It sets the model's controller and view links
 * before init, and Destroy runs the model's cleanup before base teardown.
 */
using UnityEngine;

public class C_PetIcon : ControlBase {

	public V_PetIcon Viewer;
	public M_PetIcon Modeler;

	public void Build(GameObject _viewer , Transform _parent)
	{
		name = "PetIcon";
		GameObject obj = BuildModel (typeof(M_PetIcon));
		obj.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetIcon)) as M_PetIcon;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer ;
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetIcon)) as V_PetIcon;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
