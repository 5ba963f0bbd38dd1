/*
 * Builds one soul item entry around a caller-supplied view object instead of loading one by name.
 * It parents the new model object under _parent, links model, controller and view, then calls
 * init.
 */
using UnityEngine;

public class C_SoulItem : ControlBase 
{
	public V_SoulItem Viewer;
	
	public M_SoulItem Modeler;
	
	public void Build(GameObject _viewer, Transform _parent)
    {
        name = "SoulItem";
		
		GameObject  ModelerTmp = BuildModel(typeof(M_SoulItem));
		ModelerTmp.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_SoulItem)) as M_SoulItem;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_SoulItem)) as V_SoulItem;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
    }
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
}
