/*
 * Builds the main scene controller: model created and linked back here, view created and handed to
 * the model, then model init; Destroy tears down the model before base.
 */
using UnityEngine;

public class C_MainScene : ControlBase
{
	public V_MainScene Viewer;
	public M_MainScene Modeler;
	
	public override void Build()
	{
		name = "MainScene";
		BuildModel(typeof(M_MainScene));
		Modeler = ModelerGameObj.GetComponent(typeof(M_MainScene)) as M_MainScene;
		Modeler.Controler = this;
		BuildView ("V_MainScene");
		Viewer = ViewerGameObj.GetComponent(typeof(V_MainScene)) as V_MainScene;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
	public override void Destroy ()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
