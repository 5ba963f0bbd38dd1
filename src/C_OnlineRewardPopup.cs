/*
 * Builds the M_OnlineRewardPopup model and V_OnlineRewardPopup view and links them before init;
 * with no Destroy override, only the base teardown runs.
 */
using UnityEngine;

public class C_OnlineRewardPopup : ControlBase
{
	public V_OnlineRewardPopup Viewer;
	public M_OnlineRewardPopup Modeler;

	public override void Build()
	{
		name = "OnlineRewardPopup";
		BuildModel(typeof(M_OnlineRewardPopup));
		Modeler = ModelerGameObj.GetComponent(typeof(M_OnlineRewardPopup)) as M_OnlineRewardPopup;
		Modeler.Controler = this;
		BuildView("V_OnlineRewardPopup");
		Viewer = ViewerGameObj.GetComponent(typeof(V_OnlineRewardPopup)) as V_OnlineRewardPopup;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
