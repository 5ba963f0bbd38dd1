/*
 * Builds the change-hero screen in the same order: model first, then the view prefab, then the
 * links, then the model's init, which needs both links set; Destroy releases the model before the
 * base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_ChangeHero : ControlBase {

	public V_ChangeHero Viewer;	
	public M_ChangeHero Modeler;

	public C_ChangeHero() : base(){
		
	}
	
	public override void Build()
	{
		name="ChangeHero";
		BuildModel(typeof(M_ChangeHero));
		Modeler = ModelerGameObj.GetComponent(typeof(M_ChangeHero)) as M_ChangeHero;
		Modeler.Controler = this;
		
		BuildView("V_ChangeHero");
        Viewer = ViewerGameObj.GetComponent(typeof(V_ChangeHero)) as V_ChangeHero;		
        Modeler.Viewer = Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy(){
		Modeler.Destroy();
        base.Destroy();
	}
} // C_ChangeHero
