/*
 * Builds the quantity popup: an M_BuyProp model parented under the caller's transform, driving a
 * V_BuyProp object the caller has already instantiated.
 */
using UnityEngine;

public class C_BuyProp : ControlBase {

	public V_BuyProp Viewer;
	public M_BuyProp Modeler;
	
	
	public C_BuyProp () : base(){
	}
	
	public void Build (GameObject _viewer, Transform _parent){
		this.name = "BuyProp";
		
		GameObject m_model = this.BuildModel (typeof(M_BuyProp));
		m_model.transform.parent = _parent;
		this.Modeler = (M_BuyProp)this.ModelerGameObj.GetComponent (typeof(M_BuyProp));
		this.Modeler.Controler = this;
		
		this.ViewerGameObj = _viewer;
		this.Viewer = (V_BuyProp)this.ViewerGameObj.GetComponent (typeof(V_BuyProp));
		// init registers handlers on this viewer's buttons, so the viewer must be assigned first.
		this.Modeler.Viewer = this.Viewer;
		
		this.Modeler.init ();
	}
}
