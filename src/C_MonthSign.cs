/*
 * Assembles the monthly sign-in screen: creates the M_MonthSign model, loads the V_MonthSign view,
 * links the two both ways and starts the model; Destroy drops the model's event subscription
 * before the base teardown.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
///  主程序控制器
/// </summary>
public class C_MonthSign : ControlBase
{
	public V_MonthSign Viewer;
	
	public M_MonthSign Modeler;
	
	/// <summary>
	/// 建立 - 每个实现ControlBase的控制器都要有一个Build函数 
	/// 基本就是固定写法了
	/// </summary>
	public override void Build()
	{
		name = "MonthSign";
		
		BuildModel( typeof(M_MonthSign));
		
		Modeler = this.ModelerGameObj.GetComponent( typeof(M_MonthSign)) as M_MonthSign;
		
		Modeler.Controler = this;
		
		BuildView("V_MonthSign");
		
		Viewer = this.ViewerGameObj.GetComponent( typeof(V_MonthSign)) as V_MonthSign;
		
		Modeler.Viewer = Viewer;
		
		// Runs last because init wires the view's buttons through Modeler.Viewer, which is only
		// set on the line above.
		Modeler.init();
	}
	
	override public void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
