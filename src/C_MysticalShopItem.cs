/*
 * Controller for one mystical shop row; it builds the model under the given parent and attaches
 * the view object the shop list has already created.
 */
using UnityEngine;

public class C_MysticalShopItem : ControlBase {
	public V_MysticalShopItem Viewer;
	public M_MysticalShopItem Modeler;
	
	public C_MysticalShopItem(){}

	public void Build(GameObject _viewer,Transform _parent){
		name = "MysticalShopItem";
		
		GameObject mysticalShopModel = BuildModel (typeof(M_MysticalShopItem));
		mysticalShopModel.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent (typeof(M_MysticalShopItem)) as M_MysticalShopItem;
		Modeler.Controler = this;
		
		// No view is loaded here; the caller passes in an already created row object.
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_MysticalShopItem)) as V_MysticalShopItem;
		Modeler.Viewer = Viewer;
	}
}
