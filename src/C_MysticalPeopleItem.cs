/*
 * Builds an item controller around an existing view object: the new model is parented under
 * _parent, linked to the V_MysticalPeopleItem found on _viewer, and initialised at once, unlike
 * C_MonthSignItem, whose caller runs init.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
///  主程序控制器
/// </summary>
public class C_MysticalPeopleItem : ControlBase
{
	public V_MysticalPeopleItem Viewer;
	
	public M_MysticalPeopleItem Modeler;
	
	public void Build( GameObject _viewer,Transform _parent )
	{
		name = "MysticalPeopleItem";
		
		GameObject tempGo = BuildModel( typeof(M_MysticalPeopleItem));
		tempGo.transform.parent = _parent;
		
		Modeler = this.ModelerGameObj.GetComponent( typeof(M_MysticalPeopleItem)) as M_MysticalPeopleItem;
		
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		
		Viewer = this.ViewerGameObj.GetComponent( typeof(V_MysticalPeopleItem)) as V_MysticalPeopleItem;
		
		Modeler.Viewer = Viewer;
		
		Modeler.init();
	}
}
