/*
 * Builds the model right away but defers the view. The model's init requests shop data, and
 * showView creates the view and binds its buttons only once the model has found matching data.
 */
using UnityEngine;

public class C_NotEnoughTips : ControlBase
{
	
	public V_NotEnoughTips Viewer;
	public M_NotEnoughTips Modeler;
	
	public override void Build ()
	{
		name = "NotEnoughTips";
		
		BuildModel (typeof(M_NotEnoughTips));
		Modeler = ModelerGameObj.GetComponent (typeof(M_NotEnoughTips)) as M_NotEnoughTips;
		Modeler.Controler = this;
		
		Modeler.init ();
	}
	
	
	public void showView ()
	{
		BuildView ("V_NotEnoughTips");
		Viewer = ViewerGameObj.GetComponent (typeof(V_NotEnoughTips)) as V_NotEnoughTips;
		Modeler.Viewer = Viewer;
		Modeler.addEventListener ();
	}
	
	public override void Destroy ()
	{
		// The model's server listeners are removed before the base teardown runs.
		Modeler.Destroy ();
		base.Destroy ();
	}
}
