/*
 * Builds the MysticalPeople controller in the same order as the other controllers: create the
 * M_MysticalPeople model, load the V_MysticalPeople view, link them both ways and call the model's
 * init; Destroy tears down the model first, then the base.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
///  主程序控制器
/// </summary>
public class C_MysticalPeople : ControlBase
{
	public V_MysticalPeople Viewer;
	
	public M_MysticalPeople Modeler;
	
	/// <summary>
	/// 建立 - 每个实现ControlBase的控制器都要有一个Build函数 
	/// 基本就是固定写法了
	/// </summary>
	public override void Build()
	{
		name = "MysticalPeople";
		
		BuildModel( typeof(M_MysticalPeople));
		
		Modeler = this.ModelerGameObj.GetComponent( typeof(M_MysticalPeople)) as M_MysticalPeople;
		
		Modeler.Controler = this;
		
		BuildView("V_MysticalPeople");
		
		Viewer = this.ViewerGameObj.GetComponent( typeof(V_MysticalPeople)) as V_MysticalPeople;
		
		Modeler.Viewer = Viewer;
		
		Modeler.init();
	}
	
	override public void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
