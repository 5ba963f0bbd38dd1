/*
 * Builds the M_GiftPreview model and V_GiftPreview view and links them before init; with no
 * Destroy override, only the base teardown runs.
 */
using UnityEngine;

public class C_GiftPreview : ControlBase
{
	public V_GiftPreview Viewer;
	public M_GiftPreview Modeler;

	public override void Build()
	{
		name = "GiftPreview";
		BuildModel(typeof(M_GiftPreview));
		Modeler = ModelerGameObj.GetComponent(typeof(M_GiftPreview)) as M_GiftPreview;
		Modeler.Controler = this;
		BuildView("V_GiftPreview");
		Viewer = ViewerGameObj.GetComponent(typeof(V_GiftPreview)) as V_GiftPreview;
		Modeler.Viewer = Viewer;
		Modeler.init();
	}
}
