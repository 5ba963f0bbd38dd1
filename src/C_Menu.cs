/*
 * Builds the menu screen the same way, with init last since it reads the view.
 */
using UnityEngine;

public class C_Menu : ControlBase {

	public V_Menu Viewer;			// 注册视图
	public M_Menu Modeler;			// 注册方法

	public override void Build () {
		name = "Menu";
		
		//构造方法
		BuildModel(typeof(M_Menu));
		Modeler = (M_Menu)ModelerGameObj.GetComponent(typeof(M_Menu));
		Modeler.Controler = this;
		
		BuildView("V_Menu");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Menu)) as V_Menu;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
	
	public override void Destroy() {
		// The model drops its event listeners before the base teardown runs.
		Modeler.Destroy();
		base.Destroy();
	}
}
