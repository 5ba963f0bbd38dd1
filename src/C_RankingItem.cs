/*
 * Wires one ranking row together: builds its model under the given parent, cross-links model and
 * controller, attaches the supplied viewer object, and calls init last because init reads the
 * viewer.
 */
using AppDll3;

public class C_RankingItem : ControlBase
{
	public V_RankingItem Viewer;
	public M_RankingItem Modeler;
	
	public void Build(UnityEngine.GameObject _viewer, UnityEngine.Transform _parent)
	{
		name = "RankingItem";
		UnityEngine.GameObject model =  BuildModel(typeof(M_RankingItem));
		model.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_RankingItem)) as M_RankingItem;
		Modeler.Controler = this;
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_RankingItem)) as V_RankingItem;		
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}
}
