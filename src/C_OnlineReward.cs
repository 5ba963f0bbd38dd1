/*
 * Controller that builds the online reward model and view, links them and calls init; Destroy lets
 * the model clean up before the base class tears the control down.
 */
using UnityEngine;

public class C_OnlineReward : ControlBase {
	
	public V_OnlineReward Viewer;
	public M_OnlineReward Modeler;
	
	public C_OnlineReward(){}
	
	public override void Build(){
		name = "OnlineReward";
		
		BuildModel (typeof(M_OnlineReward));
		Modeler = ModelerGameObj.GetComponent (typeof(M_OnlineReward)) as M_OnlineReward;
		Modeler.Controler = this;
		
		BuildView("V_OnlineReward");
		Viewer = ViewerGameObj.GetComponent (typeof(V_OnlineReward)) as V_OnlineReward;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
	
	public override void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
