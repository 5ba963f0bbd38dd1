/*
 * Builds the chat window: creates the M_Chat model and V_Chat view, links both to each other and
 * to this controller, and calls init last because init binds buttons on the view. Destroy lets the
 * model unsubscribe before the base teardown.
 */
using UnityEngine;
using SimpleJSON;

public class C_Chat : ControlBase
{
    public V_Chat Viewer;
    public M_Chat Modeler;
	
	public override void Build()
	{
        name = "Chat";
		BuildModel(typeof (M_Chat));
		Modeler = this.ModelerGameObj.GetComponent(typeof(M_Chat)) as M_Chat;
		Modeler.Controler = this;
		
		BuildView("V_Chat");
		Viewer = this.ViewerGameObj.GetComponent(typeof(V_Chat)) as V_Chat;
		Modeler.Viewer = Viewer;
		
		Modeler.init();	
		
	}
    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
