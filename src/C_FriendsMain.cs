/*
 * Builds the M_FriendsMain model and V_FriendsMain view, sets the model's controller and view
 * before init, and on Destroy tears the model down before the base.
 */
using UnityEngine;

public class C_FriendsMain : ControlBase
{
	public V_FriendsMain Viewer;
	public M_FriendsMain Modeler;

	public override void Build()
	{
		name = "FriendsMain";
		BuildModel(typeof(M_FriendsMain));
		Modeler = ModelerGameObj.GetComponent(typeof(M_FriendsMain)) as M_FriendsMain;
		Modeler.Controler = this;
		BuildView("V_FriendsMain");
		Viewer = ViewerGameObj.GetComponent(typeof(V_FriendsMain)) as V_FriendsMain;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
