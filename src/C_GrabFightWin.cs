/*
 * Builds the window shown after a won grab fight. The model is created and given this controller,
 * the view is loaded and attached, and then init runs. Destroy clears the model before the base
 * teardown.
 */
using UnityEngine;

public class C_GrabFightWin : ControlBase {

	public V_GrabFightWin Viewer;
	public M_GrabFightWin Modeler;

	public override void Build()
	{
		this.name = "GrabFightWin";
		BuildModel(typeof(M_GrabFightWin));
		Modeler = ModelerGameObj.GetComponent(typeof(M_GrabFightWin)) as M_GrabFightWin;
		Modeler.Controler = this;
		
		BuildView("V_GrabFightWin");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_GrabFightWin)) as V_GrabFightWin;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
