/*
 * Builds the hero-info screen: it creates the model, loads the view prefab, cross-links them and
 * calls init last because init uses the view; teardown releases the model first.
 */
using UnityEngine;
using SimpleJSON;

public class C_HeroInfo : ControlBase {

	public V_HeroInfo Viewer;	
	public M_HeroInfo Modeler;

	public C_HeroInfo() : base(){
		
	}
	
	public override void Build()
	{
		name="HeroInfo";
		BuildModel(typeof(M_HeroInfo));
		Modeler = ModelerGameObj.GetComponent(typeof(M_HeroInfo)) as M_HeroInfo;
		Modeler.Controler = this;
		
		BuildView("V_HeroInfo");
        Viewer = ViewerGameObj.GetComponent(typeof(V_HeroInfo)) as V_HeroInfo;		
        Modeler.Viewer = Viewer;		
		
		Modeler.init();
	}
	
	public override void Destroy(){
		Modeler.Destroy();
        base.Destroy();
	}
} // C_HeroInfo
