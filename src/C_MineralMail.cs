/*
 * Builds the mineral mail window. The model is created and linked to this controller and to the
 * loaded V_MineralMail view, then initialised; there is no Destroy override.
 */
using UnityEngine;

public class C_MineralMail : ControlBase {
	public V_MineralMail Viewer;
	public M_MineralMail Modeler;
	
	public override void Build()
	{
		name = "MineralMail";
		BuildModel(typeof(M_MineralMail));
		Modeler = ModelerGameObj.GetComponent(typeof(M_MineralMail)) as M_MineralMail;
		Modeler.Controler = this;
		
		BuildView("V_MineralMail");
		Viewer	= ViewerGameObj.GetComponent(typeof(V_MineralMail)) as V_MineralMail;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
