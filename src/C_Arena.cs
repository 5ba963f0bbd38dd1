/*
 * Builds the arena controller: creates the M_Arena model and the V_Arena view, links them and
 * calls init last. Destroy runs the model's Destroy before base.Destroy.
 */
using UnityEngine;

public class C_Arena : ControlBase
{//竞技场
	public V_Arena Viewer;
	public M_Arena Modeler;

	public C_Arena ()
	{
		
	}
	
	override public void Build ()
	{
		name = "Arena";
		BuildModel (typeof(M_Arena));
		Modeler = ModelerGameObj.GetComponent (typeof(M_Arena)) as M_Arena;
		Modeler.Controler = this;
		
		BuildView ("V_Arena");
		Viewer = ViewerGameObj.GetComponent (typeof(V_Arena)) as V_Arena;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
	
	override public void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
