/*
 * Builds the system notice controller: model created and linked back, view created and passed to
 * the model, then init; it has no Destroy override, so base teardown applies.
 */
using UnityEngine;

public class C_SystemNotice : ControlBase
{
	public V_SystemNotice Viewer;
	public M_SystemNotice Modeler;
	
	public override void Build()
	{
		name = "SystemNotice";
		BuildModel(typeof(M_SystemNotice));
		Modeler = ModelerGameObj.GetComponent(typeof(M_SystemNotice)) as M_SystemNotice;
		Modeler.Controler = this;
		BuildView ("V_SystemNotice");
		Viewer = ViewerGameObj.GetComponent(typeof(V_SystemNotice)) as V_SystemNotice;
		Modeler.Viewer = Viewer;
		
		Modeler.init ();
	}
}
