/*
 * Builds the fight-soul introduction screen by creating the M_FightSoulIntroduce model object and
 * loading the V_FightSoulIntroduce view. The model gets this controller and the view, and init
 * runs last because it registers handlers on the view.
 */
using UnityEngine;

public class C_FightSoulIntroduce : ControlBase 
{
	public V_FightSoulIntroduce Viewer;
	
	public M_FightSoulIntroduce Modeler;
	
	public override void Build()
    {
        name = "FightSoulIntroduce";
		
		BuildModel(typeof(M_FightSoulIntroduce));
		Modeler = ModelerGameObj.GetComponent(typeof(M_FightSoulIntroduce)) as M_FightSoulIntroduce;
		Modeler.Controler = this;
		
		BuildView("V_FightSoulIntroduce");
		Viewer = ViewerGameObj.GetComponent(typeof(V_FightSoulIntroduce)) as V_FightSoulIntroduce;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
    }
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
