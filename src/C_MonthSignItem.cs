/*
 * Wraps one sign-in day cell: rather than loading a view, it adopts a view object the caller has
 * already instantiated, parents a new M_MonthSignItem model under _parent and links model and view
 * both ways; the caller runs the model's init afterwards with the day's data.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
///  主程序控制器
/// </summary>
public class C_MonthSignItem : ControlBase
{
	public V_MonthSignItem Viewer;
	
	public M_MonthSignItem Modeler;
	
	public void Build( GameObject _viewer,Transform _parent )
	{
		name = "MonthSignItem";
		
		GameObject tempGo = BuildModel( typeof(M_MonthSignItem));
		tempGo.transform.parent = _parent;
		
		Modeler = this.ModelerGameObj.GetComponent( typeof(M_MonthSignItem)) as M_MonthSignItem;
		
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		
		Viewer = this.ViewerGameObj.GetComponent( typeof(V_MonthSignItem)) as V_MonthSignItem;
		
		Modeler.Viewer = Viewer;
	}
	
	override public void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
