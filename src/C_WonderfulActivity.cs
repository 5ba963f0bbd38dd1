/// <summary>
/// control
/// </summary>

public class C_WonderfulActivity : ControlBase
{
	//----自动生成区域start----
	public V_WonderfulActivity Viewer;
	/// <summary>
	/// Build creates and wires the model before the view, then gives it Viewer before init, because
	/// init sends the request whose reply fills Viewer's scroll view.
	/// </summary>
	public M_WonderfulActivity Modeler;
	//----自动生成区域end----
	public override void Build()
	{
		name = "WonderfulActivity";
		BuildModel(typeof(M_WonderfulActivity));
		Modeler = ModelerGameObj.GetComponent(typeof(M_WonderfulActivity)) as M_WonderfulActivity;
		Modeler.Controler = this;
		// The view is built after the model so that Modeler.Viewer can be set before init runs.
		BuildView("V_WonderfulActivity");
		Viewer = ViewerGameObj.GetComponent(typeof(V_WonderfulActivity)) as V_WonderfulActivity;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	/// <summary>
	/// Modeler.Destroy unregisters the model's reply handler before the base teardown.
	/// </summary>
	public override void Destroy ()
	{
		Modeler.Destroy();
		base.Destroy ();
	}
}
