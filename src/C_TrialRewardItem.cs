/*
 * Controller that creates a trial reward item's model under the given parent and links it with a
 * view component taken from an instance the caller already made.
 */
using UnityEngine;

public class C_TrialRewardItem : ControlBase
{
	public V_TrialRewardItem Viewer;
	public M_TrialRewardItem Modeler;
	
    public C_TrialRewardItem() 
    {

    }
	
	/// <summary>
	/// Unlike C_TrialTower, no view is built here; _viewer must already carry V_TrialRewardItem or
	/// Viewer stays null.
	/// </summary>
	public void Build(GameObject _viewer , Transform _parent)
	{
		name = "TrialRewardItem";
		
		GameObject game = BuildModel(typeof(M_TrialRewardItem));
		game.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_TrialRewardItem)) as M_TrialRewardItem;
		Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof( V_TrialRewardItem )) as V_TrialRewardItem;
		Modeler.Viewer = Viewer;
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
