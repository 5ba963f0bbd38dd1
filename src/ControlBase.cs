/*
 * Assembles one MVC unit. It instantiates a view prefab under the NGUI root, creates a model
 * GameObject with a ModelBase component under the scene's model node, and creates an EventCenter
 * messenger whose GameObject is parented under the model. Build(EventCenter) runs the steps in the
 * order view, model, messenger, then links the model to the view component and the messenger.
 * BuildMsger reads ModelerGameObj, so BuildModel must run before it. Both GameObjects are kept in
 * fields so show, hide and Destroy can act on them later, and the scene nodes come from the
 * SceneConfig singleton.
 */
using UnityEngine;
using System;

public class ControlBase {
	public ViewBase Viewer;
	public ModelBase Modeler;
	public GameObject ViewerGameObj;
	public GameObject ModelerGameObj;
	
	public MainCore _root;
	
	public string name = "ControlBase";
	
	
	public ControlBase() {
		// _root is read from the SceneConfig singleton at construction, so SceneConfig._root must
		// already be set; BuildView later reads _root.Config through it.
		_root = SceneConfig.instance()._root;
	}
	
	/// <summary>
	/// Toggling does nothing until BuildView has stored ViewerGameObj.
	/// </summary>
	public virtual void show()
	{
		if(ViewerGameObj != null)
			ViewerGameObj.active = true;
	}
	
	public virtual void hide()
	{
		if(ViewerGameObj != null)
			ViewerGameObj.active = false;	
	}

	public virtual void Destroy() {
		// The "Msg" object is a child of the model object, so destroying the model object removes
		// it as well.
		if(ViewerGameObj != null)
			UnityEngine.Object.Destroy(ViewerGameObj);
		if(ModelerGameObj != null)
			UnityEngine.Object.Destroy(ModelerGameObj);
	}
	
	public virtual void Build() {
		
	}
	
	public virtual void Build(EventCenter _perDefinedMsger) {
		BuildView("GameObject");
		BuildModel(typeof(ModelBase));
		EventCenter _msger = BuildMsger(_perDefinedMsger);
		ModelBase m		= ModelerGameObj.GetComponent(typeof(ModelBase)) as ModelBase;
		m.Viewer		= ViewerGameObj.GetComponent(typeof(ViewBase)) as ViewBase;
		m.Msger			= _msger;
	}
	
	public virtual GameObject BuildView(string _ViewName) {
		SceneConfig _scene = SceneConfig.instance();
		GameObject _viewerGameObject;
		// The IsPrototype config flag picks the resource folder: _ViewName "Bag" loads
		// "PrototypeView/Bag" when the flag is true and "View/Bag" when it is false.
		if(_root.Config["IsPrototype"].AsBool)
			_viewerGameObject = UnityEngine.Object.Instantiate( _scene.Load("PrototypeView/" + _ViewName) ) as GameObject;
		else
			_viewerGameObject = UnityEngine.Object.Instantiate( _scene.Load("View/" + _ViewName) ) as GameObject;
		Transform _trans = _viewerGameObject.transform;
		_viewerGameObject.name 			= _ViewName;
		_trans.parent 					= _scene.NGUIRoot;
		_trans.localPosition 			= new Vector3(0.0f, 0.0f, 0.0f);
		_trans.localScale 				= new Vector3(1.0f, 1.0f, 1.0f);
		ViewerGameObj					= _viewerGameObject;
		Viewer							= ViewerGameObj.GetComponent(typeof(ViewBase)) as ViewBase;
		return _viewerGameObject;
	}
	
	public virtual GameObject BuildModel(Type _ModelType) {
		SceneConfig _scene 				= SceneConfig.instance();
		
		GameObject _modelerGameObject	= new GameObject(name);
		// The type must derive from ModelBase; otherwise the as-cast yields null and the next line
		// throws NullReferenceException.
		Modeler							= _modelerGameObject.AddComponent(_ModelType) as ModelBase;
		Modeler._root					= _root;
		Modeler.Controler				= this;
		_modelerGameObject.transform.parent = _scene.Model;
		ModelerGameObj					= _modelerGameObject;
		return _modelerGameObject;
	}
	
	public virtual EventCenter BuildMsger(EventCenter _perDefinedMsger) {
		GameObject _msgerGameObject		= new GameObject("Msg");
		EventCenter _msger;
		if(_perDefinedMsger == null) {
			// A new EventCenter is added only when no messenger was supplied, and a supplied one
			// is returned as is; the new "Msg" object is parented under the model in both cases.
			_msger					= _msgerGameObject.AddComponent("EventCenter") as EventCenter;
		} else {
			_msger					= _perDefinedMsger;
		}
		_msgerGameObject.transform.parent = ModelerGameObj.transform;
		return _msger;
	}
}
