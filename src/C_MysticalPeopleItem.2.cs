/*
 * Controller for one row of the mystical people list; it builds a model under the given parent and
 * reuses an existing view object rather than loading one.
 */
using UnityEngine;

public class C_MysticalPeopleItem : ControlBase {

	public V_MysticalPeopleItem Viewer;
	public M_MysticalPeopleItem Modeler;

	public C_MysticalPeopleItem(){}

	public void Build(GameObject _viewer,Transform _parent){
		name = "MysticalPeopleItem";
		GameObject mysticalPeoPleModel = BuildModel (typeof(M_MysticalPeopleItem));
		mysticalPeoPleModel.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent (typeof(M_MysticalPeopleItem)) as M_MysticalPeopleItem;
		Modeler.Controler = this;
		
		// The row's view is the object the parent list has already created, so only the model is
		// built here.
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_MysticalPeopleItem)) as V_MysticalPeopleItem;
		Modeler.Viewer = Viewer;
	}
}
