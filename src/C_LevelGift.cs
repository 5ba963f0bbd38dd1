using UnityEngine;

/// <summary>
/// Level-up gift window controller; model first, then view, then init.
/// </summary>
public class C_LevelGift:ControlBase
{
	public V_LevelGift Viewer;
	public M_LevelGift Modeler;

	public C_LevelGift()
	{
	}

	public override void Build()
	{
		name="LevelGift";
		this.BuildModel(typeof(M_LevelGift));
		Modeler=ModelerGameObj.GetComponent(typeof(M_LevelGift)) as M_LevelGift;
		Modeler.Controler=this;
		
		//View
		BuildView("V_LevelGift");
		Viewer=ViewerGameObj.GetComponent(typeof(V_LevelGift))as V_LevelGift;
		Modeler.Viewer=Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		this.Modeler.Destroy();
		base.Destroy();
	}
}
