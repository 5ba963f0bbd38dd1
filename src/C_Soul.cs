/*
 * Builds one soul entry around a view object passed in by the caller rather than loaded by name.
 * The new model object is parented under _parent, linked to this controller and the view, then
 * initialised; setViewActive toggles only the view object.
 */
using UnityEngine;

public class C_Soul : ControlBase 
{
	public V_Soul Viewer;
	
	public M_Soul Modeler;
	
	public void Build(GameObject _viewer, Transform _parent)
    {
        name = "Soul";
		
		GameObject  ModelerTmp = BuildModel(typeof(M_Soul));
		ModelerTmp.transform.parent = _parent;
		Modeler = ModelerGameObj.GetComponent(typeof(M_Soul)) as M_Soul;
		Modeler.Controler = this;
		
		ViewerGameObj = _viewer;
		Viewer = ViewerGameObj.GetComponent(typeof(V_Soul)) as V_Soul;
		Modeler.Viewer = Viewer;
		
		Modeler.init();
    }
	
	public override void Destroy()
	{
		Modeler.Destroy();
		
		base.Destroy();
	}
	
	public void setViewActive(bool flag)
	{
		this.Viewer.gameObject.active = flag;
	}
	
}
