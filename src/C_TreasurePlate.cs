/*
 * Builds the treasure plate's model under the given parent and adopts the supplied viewer instead
 * of creating one. Destroy lets the model tear down its own state before the base teardown.
 */
using UnityEngine;

public class C_TreasurePlate : ControlBase
{
		
	public V_TreasurePlate Viewer;
	public M_TreasurePlate Modeler;
	      
	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "TreasurePlate";
		
		GameObject g = BuildModel (typeof(M_TreasurePlate));
		g.transform.parent = _parent;
		
		Modeler = ModelerGameObj.GetComponent (typeof(M_TreasurePlate)) as M_TreasurePlate;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent (typeof(V_TreasurePlate)) as V_TreasurePlate;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
	
	 public override void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
