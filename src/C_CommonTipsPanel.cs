/*
 * Creates the common tips panel's model and view and hands the controller and view to the model.
 * init comes last because it binds the view's confirm and cancel buttons.
 */
using UnityEngine;

public class C_CommonTipsPanel : ControlBase
{
	public V_CommonTipsPanel Viewer;
	public M_CommonTipsPanel Modeler;
	
	public override void Build ()
	{
		name = "CommonTipsPanel";
		
		BuildModel (typeof(M_CommonTipsPanel));
		Modeler = ModelerGameObj.GetComponent (typeof(M_CommonTipsPanel)) as M_CommonTipsPanel;
		Modeler.Controler = this;
		
		BuildView ("V_CommonTipsPanel");
		Viewer = ViewerGameObj.GetComponent (typeof(V_CommonTipsPanel)) as V_CommonTipsPanel;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
