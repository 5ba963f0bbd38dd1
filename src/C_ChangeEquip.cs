/*
 * Builds the change-equip screen: it creates the model component, loads the view prefab,
 * cross-links controller, model and view, and only then calls the model's init, which needs the
 * view.
 */
using UnityEngine;
using SimpleJSON;

public class C_ChangeEquip : ControlBase {

	public V_ChangeEquip Viewer;	
	public M_ChangeEquip Modeler;
	public C_ChangeEquip() : base(){
		
	}
	
	public override void Build()
	{
		name="ChangeEquip";
		BuildModel(typeof(M_ChangeEquip));
		Modeler = ModelerGameObj.GetComponent(typeof(M_ChangeEquip)) as M_ChangeEquip;
		Modeler.Controler = this;
		
		BuildView("V_ChangeEquip");
        Viewer = ViewerGameObj.GetComponent(typeof(V_ChangeEquip)) as V_ChangeEquip;		
        Modeler.Viewer = Viewer;	
		
		Modeler.init();
	}
	
	/// <summary>
	/// The model is torn down before the base cleanup runs.
	/// </summary>
	public override void Destroy(){
		Modeler.Destroy();
        base.Destroy();
	}
} // C_ChangeEquip
