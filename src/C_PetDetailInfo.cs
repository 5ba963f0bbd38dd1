/*
 * Creates the pet detail screen. It builds a model, points the model back at this controller,
 * builds the named view and gives it to the model. init runs last so the model already has both
 * links, and Destroy lets the model clean up before base teardown.
 */
using UnityEngine;

public class C_PetDetailInfo : ControlBase {
	
	public V_PetDetailInfo Viewer;
	public M_PetDetailInfo Modeler;
	
	public override void Build()
	{
		name = "PetDetailInfo";
		BuildModel (typeof(M_PetDetailInfo));
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetDetailInfo)) as M_PetDetailInfo;
		Modeler.Controler = this;
		
		BuildView ("V_PetDetailInfo");
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetDetailInfo)) as V_PetDetailInfo;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}

}
