/*
 * Builds one arena player row by creating an M_ArenaItem model under the given parent and wiring
 * it to an already instantiated V_ArenaItem object.
 */
using UnityEngine;

public class C_ArenaItem : ControlBase {

	public V_ArenaItem Viewer;
	public M_ArenaItem Modeler;
	
	public C_ArenaItem () : base(){
	}
	
	public void Build (GameObject _viewer, Transform _parent){
		this.name = "ArenaItem";
		
		GameObject m_model = this.BuildModel (typeof(M_ArenaItem));
		m_model.transform.parent = _parent;
		this.Modeler = (M_ArenaItem)this.ModelerGameObj.GetComponent (typeof(M_ArenaItem));
		this.Modeler.Controler = this;
		
		this.ViewerGameObj = _viewer;
		this.Viewer = (V_ArenaItem)this.ViewerGameObj.GetComponent (typeof(V_ArenaItem));
		// Set before init, because init hooks the fight and line-up buttons on this viewer.
		this.Modeler.Viewer = this.Viewer;
		this.Modeler.init ();
	}
}
