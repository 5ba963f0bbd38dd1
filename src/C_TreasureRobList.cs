/*
 * Builds the treasure-rob list pair, model then view, and starts the model with init only after
 * its controller and view are assigned.
 */
using UnityEngine;

public class C_TreasureRobList : ControlBase
{
	public V_TreasureRobList Viewer;
	public M_TreasureRobList Modeler;

	public override void Build()
	{
		name = "TreasureRobList";
		BuildModel(typeof(M_TreasureRobList));
		Modeler = ModelerGameObj.GetComponent(typeof(M_TreasureRobList)) as M_TreasureRobList;
		Modeler.Controler = this;
		BuildView("V_TreasureRobList");
		Viewer = ViewerGameObj.GetComponent(typeof(V_TreasureRobList)) as V_TreasureRobList;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
