/*
 * Wires one change-hero list entry to a view object that already exists, instead of loading a view
 * prefab, and parents its model under the given transform.
 */
using UnityEngine;
using SimpleJSON;

public class C_ChangeHeroItem : ControlBase {

	public V_ChangeHeroItem Viewer;	
	public M_ChangeHeroItem Modeler;

	public C_ChangeHeroItem() : base(){
		
	}
	
	public void Build(GameObject _viewer, Transform _parent)
	{
		name="ChangeHeroItem";
		GameObject _model = BuildModel(typeof(M_ChangeHeroItem));
		
		_model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_ChangeHeroItem)) as M_ChangeHeroItem;
		Modeler.Controler = this;
		
		// The caller supplies the instantiated view, so ViewerGameObj must be set before the
		// component lookup below.
		ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_ChangeHeroItem)) as V_ChangeHeroItem;		
        Modeler.Viewer = Viewer;
		
		Modeler.init();
	}
	
	public override void Destroy(){
		Modeler.Destroy();
        base.Destroy();
	}
	
	/// <summary>
	/// Forwards the hero to the model, which fills the view; call it only after Build.
	/// </summary>
	public void SetInfo(Hero hero){
		Modeler.SetInfo(hero);
	}
} // C_ChangeHeroItem
