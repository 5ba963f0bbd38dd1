using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using SimpleJSON;

/// <summary>
/// Registry of the live controllers (_root.MVCManagerInc), keyed normally by class name.
/// </summary>
public class MVCManager {
	private Dictionary<string, ControlBase> controls = new Dictionary<string, ControlBase>();
	/// <summary>
	/// Keys left over by add_control_json(desc, false), deleted by del_unuse_control.
	/// </summary>
	private List<string> unused = new List<string>();

	/// <summary>
	/// Registers and builds the control; a new one under a key takes the key over, while the old one stays
	/// (list rows share one key, M_Contest). null shows the hidden one again.
	/// </summary>
	public void add_control(string key, ControlBase ctl) {
		if(ctl == null) {
			if(controls.ContainsKey(key))
				controls[key].show();
			return;
		}
		controls[key] = ctl;
		ctl.Build();
	}

	/// <summary>
	/// desc lists the controller classes of a screen. Missing ones are built; the other registered
	/// ones are deleted, or with removeOthers false only marked unused.
	/// </summary>
	public void add_control_json(JSONNode desc, bool removeOthers = true) {
		if(desc == null)
			return;
		List<string> names = new List<string>();
		foreach(JSONNode n in desc.Childs)
			names.Add(n);
		foreach(string key in new List<string>(controls.Keys)) {
			if(names.Contains(key))
				continue;
			if(removeOthers)
				del_control(key);
			else if(!unused.Contains(key))
				unused.Add(key);
		}
		foreach(string key in names) {
			unused.Remove(key);
			if(controls.ContainsKey(key))
				controls[key].show();
			else
				add_control(key, Activator.CreateInstance(Type.GetType(key)) as ControlBase);
		}
	}

	public void del_unuse_control() {
		foreach(string key in unused.ToArray())
			del_control(key);
		unused.Clear();
	}

	public void del_control(string key) {
		ControlBase ctl;
		if(!controls.TryGetValue(key, out ctl))
			return;
		controls.Remove(key);
		unused.Remove(key);
		ctl.Destroy();
	}

	public void hide_control(string key) {
		if(controls.ContainsKey(key))
			controls[key].hide();
	}

	public ModelBase get_model(string key) {
		return controls.ContainsKey(key) ? controls[key].Modeler : null;
	}

	/// <summary>
	/// Calls method on the control's model with arg (the overload whose parameter fits it), or with
	/// no argument when arg is null. Does nothing when the control is absent.
	/// </summary>
	public void send(string key, string method, object arg = null) {
		ModelBase model = get_model(key);
		if(model == null)
			return;
		foreach(MethodInfo m in model.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			ParameterInfo[] ps = m.GetParameters();
			if(m.Name == method && (arg == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg))) {
				m.Invoke(model, arg == null ? null : new object[] { arg });
				return;
			}
		}
		Debug.Log("MVCManager.send: no " + method + " on " + key);
	}
}
