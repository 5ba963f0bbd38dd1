/*
 * Builds the window shown after a won occupy fight. It creates the model, links it to this
 * controller and to the loaded V_OccupyFightWin view, and then runs init. Destroy cleans up the
 * model before the base.
 */
using UnityEngine;

public class C_OccupyFightWin : ControlBase {

	public V_OccupyFightWin Viewer;
	public M_OccupyFightWin Modeler;
	
	public override void Build()
	{
		this.name = "OccupyFightWin";
		BuildModel(typeof(M_OccupyFightWin));
		Modeler = ModelerGameObj.GetComponent(typeof(M_OccupyFightWin)) as M_OccupyFightWin;
		Modeler.Controler = this;
		
		BuildView("V_OccupyFightWin");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_OccupyFightWin)) as V_OccupyFightWin;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
