/*
 * Builds the shop preview pair, with init last so the model already knows its controller and view.
 * Destroy ends the model before the base teardown.
 */
using UnityEngine;

public class C_ShopPreview : ControlBase
{
	public V_ShopPreview Viewer;
	public M_ShopPreview Modeler;

	public override void Build()
	{
		name = "ShopPreview";
		BuildModel(typeof(M_ShopPreview));
		Modeler = ModelerGameObj.GetComponent(typeof(M_ShopPreview)) as M_ShopPreview;
		Modeler.Controler = this;
		BuildView("V_ShopPreview");
		Viewer = ViewerGameObj.GetComponent(typeof(V_ShopPreview)) as V_ShopPreview;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
