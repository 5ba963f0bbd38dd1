/*
 * Builds the player info popup: creates M_IconInfo and V_IconInfo, links them to each other and to
 * this controller, and calls init. Destroy has the model remove its event subscriptions before the
 * base teardown.
 */
using UnityEngine;

public class C_IconInfo : ControlBase 
{
	public V_IconInfo Viewer;
    public M_IconInfo Modeler;
	
	public override void Build()
	{
        name = "IconInfo";
		BuildModel(typeof (M_IconInfo));
		Modeler = this.ModelerGameObj.GetComponent(typeof(M_IconInfo)) as M_IconInfo;
		Modeler.Controler = this;
		
		BuildView("V_IconInfo");
		Viewer = this.ViewerGameObj.GetComponent(typeof(V_IconInfo)) as V_IconInfo;
		Modeler.Viewer = Viewer;
		
		Modeler.init();	
		
	}
    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
