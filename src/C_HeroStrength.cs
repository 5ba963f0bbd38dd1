/*
 * Builds the hero-strength screen with the same sequence of model, view prefab, links and init,
 * using generic component lookups; Destroy releases the model before the base cleanup.
 */
using UnityEngine;
using SimpleJSON;

public class C_HeroStrength : ControlBase {

	public V_HeroStrength Viewer;	
	public M_HeroStrength Modeler;

	public C_HeroStrength() : base(){
		
	}
	
	public override void Build()
	{
		name="heroStrength";
		BuildModel(typeof(M_HeroStrength));
		Modeler = ModelerGameObj.GetComponent<M_HeroStrength>(); 
		Modeler.Controler = this;
		
		BuildView("V_HeroStrength");
        Viewer = ViewerGameObj.GetComponent<V_HeroStrength>();		
        Modeler.Viewer = Viewer;	
		
		Modeler.init();
	}
	
	public override void Destroy(){
		Modeler.Destroy();
        base.Destroy();
	}
} // C_HeroStrength
