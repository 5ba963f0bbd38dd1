/*
 * Creates the astrology model and a view built by name, links both to this controller, then
 * initialises the model.
 */
using UnityEngine;

public class C_Astrology : ControlBase {

	public V_Astrology Viewer;
	public M_Astrology Modeler;

	public C_Astrology () : base(){
	}
	
	public override void Build () {
		this.name = "Astrology";

		this.BuildModel (typeof(M_Astrology));
		this.Modeler = (M_Astrology)this.ModelerGameObj.GetComponent (typeof(M_Astrology));
		this.Modeler.Controler = this;
		
		this.BuildView ("V_Astrology");
		this.Viewer = (V_Astrology)this.ViewerGameObj.GetComponent (typeof(V_Astrology));
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init ();
	}

	/// <summary>
	/// The model is torn down first, then the base teardown runs.
	/// </summary>
	public override void Destroy ()
	{
		this.Modeler.Destroy ();
		base.Destroy ();
	}
}
