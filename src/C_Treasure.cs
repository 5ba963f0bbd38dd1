/*
 * Builds the treasure panel and shows or hides it by sliding its view sideways rather than
 * deactivating it. Each show also refreshes the model's panel.
 */
using UnityEngine;

public class C_Treasure : ControlBase
{
	
	public V_Treasure Viewer;
	public M_Treasure Modeler;
	
	public override void Build ()
	{
		name = "Treasure";
		
		BuildModel (typeof(M_Treasure));
		Modeler = ModelerGameObj.GetComponent (typeof(M_Treasure)) as M_Treasure;
		Modeler.Controler = this;
		
		BuildView ("V_Treasure");
		Viewer = ViewerGameObj.GetComponent (typeof(V_Treasure)) as V_Treasure;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
	
	public override void show ()
	{
		// show and hide do nothing until Build has created the view.
		if (ViewerGameObj != null)
		{
			Vector3 pos = ViewerGameObj.transform.localPosition;
			pos.x = 0f;
			ViewerGameObj.transform.localPosition = pos;
			Modeler.refreshPanel ();
		}
	}
	
	public override void hide ()
	{
		if (ViewerGameObj != null)
		{
			Vector3 pos = ViewerGameObj.transform.localPosition;
			// An x of 10000 puts the view far outside the visible area while leaving it active.
			pos.x = 10000f;
			ViewerGameObj.transform.localPosition = pos;
		}
	}
	
	public override void Destroy ()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}
}
