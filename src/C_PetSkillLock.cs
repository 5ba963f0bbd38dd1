/*
 * Builds the pet skill lock screen. It creates the model and named view, gives the model
 * references to both this controller and the view, and only then calls init. Destroy cleans the
 * model first.
 */
using UnityEngine;

public class C_PetSkillLock : ControlBase {

	public V_PetSkillLock Viewer;
	public M_PetSkillLock Modeler;
	
	public override void Build()
	{
		name = "PetSkillLock";
		BuildModel (typeof(M_PetSkillLock));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetSkillLock)) as M_PetSkillLock;
		Modeler.Controler = this;
		
		BuildView ("V_PetSkillLock");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetSkillLock)) as V_PetSkillLock;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
