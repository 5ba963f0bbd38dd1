/*
 * Builds the skill preview screen in the usual sequence: model, back link, view, view link, then
 * init. Destroy lets the model clean up before the base controller tears down its objects.
 */
using UnityEngine;

public class C_PetSkillPreview : ControlBase {
	
	public V_PetSkillPreview Viewer;
	public M_PetSkillPreview Modeler;
	
	public override void Build()
	{
		name = "PetSkillPreview";
		BuildModel (typeof(M_PetSkillPreview));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetSkillPreview)) as M_PetSkillPreview;
		Modeler.Controler = this;
		
		BuildView ("V_PetSkillPreview");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetSkillPreview)) as V_PetSkillPreview;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}

}
