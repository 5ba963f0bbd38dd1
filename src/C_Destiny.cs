/*
 * Builds the Destiny controller by creating the M_Destiny model and the V_Destiny view, linking
 * them both ways and then calling init; Destroy tears down the model before the base.
 */
using UnityEngine;

public class C_Destiny : ControlBase
{
	public V_Destiny Viewer=null;
	public M_Destiny Modeler=null;
	
	public override void Build ()
	{
		name="Destiny";
		BuildModel(typeof(M_Destiny));
		Modeler=ModelerGameObj.GetComponent(typeof(M_Destiny)) as M_Destiny;
		Modeler.Controler=this;
		
		BuildView("V_Destiny");
		Viewer=ViewerGameObj.GetComponent(typeof(V_Destiny)) as V_Destiny;
		Modeler.Viewer=Viewer;
		
		Modeler.init();
		
	}
	
	public override void Destroy ()
	{
		Modeler.Destroy();
		base.Destroy ();
	}
}
