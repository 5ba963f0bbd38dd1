/*
 * Builds the cumulative-login reward window as model, then view, then init, which registers the
 * network listener and sends the list request. Destroy unregisters that listener before the base
 * teardown.
 */
using UnityEngine;

public class C_TotalLoginReward : ControlBase
{
	
	public V_TotalLoginReward Viewer;
	public M_TotalLoginReward Modeler;
	
	public override void Build ()
	{
		name = "TotalLoginReward";
		
		BuildModel (typeof(M_TotalLoginReward));
		Modeler = ModelerGameObj.GetComponent (typeof(M_TotalLoginReward)) as M_TotalLoginReward;
		Modeler.Controler = this;
		
		BuildView ("V_TotalLoginReward");
		Viewer = ViewerGameObj.GetComponent (typeof(V_TotalLoginReward)) as V_TotalLoginReward;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}

	public override void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
