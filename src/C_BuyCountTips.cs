/*
 * Builds the buy-count prompt by creating its model, then its view, and linking both to the model.
 * init is called only after that, because it wires the view's buttons.
 */
using UnityEngine;

public class C_BuyCountTips : ControlBase
{
		
	public V_BuyCountTips Viewer;
	public M_BuyCountTips Modeler;
	
	public override void Build ()
	{
		name = "BuyCountTips";
		
		BuildModel (typeof(M_BuyCountTips));
		Modeler = ModelerGameObj.GetComponent (typeof(M_BuyCountTips)) as M_BuyCountTips;
		Modeler.Controler = this;
		
		BuildView ("V_BuyCountTips");
		Viewer = ViewerGameObj.GetComponent (typeof(V_BuyCountTips)) as V_BuyCountTips;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
