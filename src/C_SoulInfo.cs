/*
 * Builds the SoulInfo screen: creates the M_SoulInfo model object, loads the V_SoulInfo view,
 * hands the model this controller and the view, then calls its init.
 */
using UnityEngine;

public class C_SoulInfo : ControlBase 
{
	public V_SoulInfo Viewer;
	
	public M_SoulInfo Modeler;
	
	public override void Build()
    {
        name = "SoulInfo";
		
		BuildModel(typeof(M_SoulInfo));
		Modeler = ModelerGameObj.GetComponent(typeof(M_SoulInfo)) as M_SoulInfo;
		Modeler.Controler = this;
		
		BuildView("V_SoulInfo");
		Viewer = ViewerGameObj.GetComponent(typeof(V_SoulInfo)) as V_SoulInfo;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
    }
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
