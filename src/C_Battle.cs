using UnityEngine;

public class C_Battle : ControlBase {

	public V_Battle Viewer;
	public M_Battle Modeler;

	public override void Build() {
		name = "Battle";
		BuildModel(typeof(M_Battle));
		Modeler = ModelerGameObj.GetComponent(typeof(M_Battle)) as M_Battle;
		Modeler.Controler = this;
		Modeler.init();
	}

	/// <summary>
	/// Builds the battle view once; M_Battle asks for it on each file, story or first round.
	/// </summary>
	public void create_view() {
		if (ViewerGameObj != null) {
			return;
		}
		BuildView("V_Battle");
		Viewer = ViewerGameObj.GetComponent(typeof(V_Battle)) as V_Battle;
		Modeler.Viewer = Viewer;
		Viewer.ResultTitle.gameObject.SetActive(false);
		Viewer.ResultBt.gameObject.SetActive(false);
	}

	public override void Destroy() {
		Modeler.Destroy();
		base.Destroy();
	}
}
