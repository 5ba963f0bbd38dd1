/*
 * Drives the ranking window model. Build creates and initialises the model, ShowView later
 * attaches a named view, and Destroy calls the model's Destroy before the base one.
 */
using AppDll3;


public class C_RankingWindow : ControlBase{
	public V_RankingWindow Viewer;
	public M_RankingWindow Modeler;
	
	public override void Build()
	{
		name = "RankingWindow";
		BuildModel(typeof(M_RankingWindow));
		Modeler = ModelerGameObj.GetComponent(typeof(M_RankingWindow)) as M_RankingWindow;
		Modeler.Controler = this;
		Modeler.init ();
	}
	
	/// <summary>
	/// Needs Build to have run first, since it assigns the new viewer to Modeler.
	/// </summary>
	public void ShowView(string view)
	{
		BuildView (view);
		Viewer = ViewerGameObj.GetComponent(typeof(V_RankingWindow)) as V_RankingWindow;
		Modeler.Viewer = Viewer;
	}

	public override void Destroy()
	{
		Modeler.Destroy ();
		base.Destroy ();
	}

}
