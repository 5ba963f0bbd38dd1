/*
 * Controls one pet list entry. M_PetBag builds one of these for each pet or patch entry. It passes
 * a cloned item as the view and its own transform as the parent, and the model's links are set
 * before init.
 */
using UnityEngine;

public class C_PetItem : ControlBase {
	
	public V_PetItem Viewer;
	public M_PetItem Modeler;
	public void Build(GameObject _viewer , Transform _parent)
	{
		name = "PetItem";
		GameObject obj = BuildModel (typeof(M_PetItem));
		obj.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetItem)) as M_PetItem;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer ;
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetItem)) as V_PetItem;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
