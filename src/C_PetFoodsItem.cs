/*
 * Wraps an already instantiated food item view in a controller. Unlike the full screens, it builds
 * only a model and parents it under the given transform. It then adopts the passed GameObject as
 * its view instead of building one, and initializes the model once both links are set.
 */
using UnityEngine;

public class C_PetFoodsItem : ControlBase {

	public V_PetFoodsItem Viewer;
	public M_PetFoodsItem Modeler;

	public void Build(GameObject _viewer , Transform _parent)
	{
		name = "PetFoodsItem";
		GameObject obj = BuildModel (typeof(M_PetFoodsItem));
		obj.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_PetFoodsItem)) as M_PetFoodsItem;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer ;
		Viewer = ViewerGameObj.GetComponent(typeof(V_PetFoodsItem)) as V_PetFoodsItem;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
	
	/// <summary>
	/// Shows or hides the whole view object without destroying it or the model.
	/// </summary>
	public void setViewActive(bool flag)
	{
		Viewer.gameObject.active = flag;
	}
}
