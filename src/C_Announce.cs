/*
 * Builds the announcement screen: creates its model, then its view, links them both ways, and
 * calls init last because init reads the view.
 */
using UnityEngine;

public class C_Announce : ControlBase {

	public V_Announce Viewer;		// 注册视图
	public M_Announce Modeler;		// 注册方法

	public override void Build () {
		name = "Announce";
		
		//构造方法
		BuildModel(typeof(M_Announce));
		Modeler = (M_Announce)ModelerGameObj.GetComponent(typeof(M_Announce));
		Modeler.Controler = this;
		
		BuildView("V_Announce");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Announce)) as V_Announce;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
