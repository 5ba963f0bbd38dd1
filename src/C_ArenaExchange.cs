/*
 * Builds one exchange-shop row: it creates an M_ArenaExchange model under the given parent, pairs
 * it with a viewer object the caller already instantiated, and initialises the model.
 */
using UnityEngine;

public class C_ArenaExchange : ControlBase {

	public V_ArenaExchange Viewer;
	public M_ArenaExchange Modeler;
	
	public C_ArenaExchange () : base(){
	}
	
	public void Build (GameObject _viewer, Transform _parent){
		this.name = "ArenaExchange";
		
		GameObject m_model = this.BuildModel (typeof(M_ArenaExchange));
		m_model.transform.parent = _parent;
		this.Modeler = (M_ArenaExchange)this.ModelerGameObj.GetComponent (typeof(M_ArenaExchange));
		this.Modeler.Controler = this;
		
		this.ViewerGameObj = _viewer;
		this.Viewer = (V_ArenaExchange)this.ViewerGameObj.GetComponent (typeof(V_ArenaExchange));
		// The viewer must be assigned before init, which registers the viewer's exchange button.
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init ();
	}
}
