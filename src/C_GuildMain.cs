/*
 * Controller for the main guild screen. It builds and links the M_GuildMain model and view. show
 * and hide toggle the view object and tell the model.
 */
using UnityEngine;
using SimpleJSON;


public class C_GuildMain : ControlBase 
{
	public M_GuildMain Modeler;
	public V_GuildMain Viewer;
	
	public C_GuildMain()
	{
		
	}
	
	public override void Build()
	{
		name = "C_GuildMain";
		
		BuildModel(typeof(M_GuildMain));
		Modeler = ModelerGameObj.GetComponent<M_GuildMain>();
		Modeler.Controler = this;
		
		BuildView("V_GuildMain");
		Viewer = ViewerGameObj.GetComponent<V_GuildMain>();
		Modeler.Viewer = Viewer;
		
		Modeler.init();
	}

	public override void show()
	{
		// When Build has not run, or the view is already gone, show does nothing and the model's
		// Show is never called.
		if(ViewerGameObj != null)
		{
			ViewerGameObj.SetActive(true);
			Modeler.Show();
		}
	}
	
	public override void hide()
	{
		if(ViewerGameObj!=null)
		{
			ViewerGameObj.SetActive(false);
			Modeler.Hide();
		}
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
