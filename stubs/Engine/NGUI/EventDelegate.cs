// Stand-in for NGUI's EventDelegate, with the project's own (target, method, parameter) form.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback ();

	MonoBehaviour mTarget;
	string mMethodName;
	object mParameter;
	Callback mCallback;

	public EventDelegate (Callback call) { mCallback = call; }
	public EventDelegate (MonoBehaviour target, string methodName) : this(target, methodName, null) { }
	// The project passes its own EventData as the parameter.
	public EventDelegate (MonoBehaviour target, string methodName, object parameter) {
		mTarget = target;
		mMethodName = methodName;
		mParameter = parameter;
	}

	// Calls the method by name (private too): with the parameter when it takes one, without when it takes none.
	public void Execute () {
		if (mCallback != null) { mCallback(); return; }
		if (mTarget == null) return;
		MethodInfo m0 = null, m1 = null;
		for (System.Type t = mTarget.GetType(); t != null; t = t.BaseType) {
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (m.Name != mMethodName) continue;
				int n = m.GetParameters().Length;
				if (n == 0 && m0 == null) m0 = m;
				if (n == 1 && m1 == null) m1 = m;
			}
		}
		if (m1 != null && (mParameter != null || m0 == null)) m1.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, new object[] { mParameter }, null);
		else if (m0 != null) m0.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, null, null);
		else Debug.Log("EventDelegate: " + mTarget.GetType() + " has no method " + mMethodName);
	}

	public static void Execute (List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback) {
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	public static EventDelegate Set (List<EventDelegate> list, Callback callback) {
		list.Clear();
		return Add(list, callback);
	}
}
