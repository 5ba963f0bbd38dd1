using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Message hub: listeners register by event name and are called by the method of that name, taking
/// an EventData or nothing. send delivers at once, asyn_send in a later Update, in order.
/// </summary>
public class EventCenter : MonoBehaviour {
	public static EventCenter ins;

	private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	private Dictionary<string, List<object>> listeners = new Dictionary<string, List<object>>();
	private Queue<EventData> queue = new Queue<EventData>();

	public static EventCenter instance() {
		return ins;
	}

	public void add(object _listener, string _name) {
		List<object> list;
		if(!listeners.TryGetValue(_name, out list)) {
			list = new List<object>();
			listeners[_name] = list;
		}
		if(!list.Contains(_listener))
			list.Add(_listener);
	}

	public void asyn_add(object _listener, string _name) {
		add(_listener, _name);
	}

	public void remove(object _listener, string _name) {
		List<object> list;
		if(listeners.TryGetValue(_name, out list))
			list.Remove(_listener);
	}

	public void send(object _sender, string _name, object _data = null) {
		dispatch(new EventData(_sender, _name, _data));
	}

	public void violent_send(object _sender, string _name, object _data) {
		dispatch(new EventData(_sender, _name, _data));
	}

	public void asyn_send(object _sender, string _name, object _data = null) {
		queue.Enqueue(new EventData(_sender, _name, _data));
	}

	void Update() {
		// Events queued while delivering wait for the next frame.
		for(int i = queue.Count; i > 0; i--)
			dispatch(queue.Dequeue());
	}

	private void dispatch(EventData _e) {
		List<object> list;
		if(!listeners.TryGetValue(_e.Name, out list))
			return;
		foreach(object l in list.ToArray()) {
			// Listeners removed by an earlier handler are skipped, destroyed ones dropped.
			if(!list.Contains(l))
				continue;
			if(l is Object && (Object)l == null) {
				list.Remove(l);
				continue;
			}
			MethodInfo m = l.GetType().GetMethod(_e.Name, Flags, null, new System.Type[] { typeof(EventData) }, null);
			object[] args = new object[] { _e };
			if(m == null) {
				m = l.GetType().GetMethod(_e.Name, Flags, null, System.Type.EmptyTypes, null);
				args = null;
			}
			if(m == null)
				continue;
			try {
				m.Invoke(l, args);
			} catch(TargetInvocationException ex) {
				Debug.LogException(ex.InnerException);
			}
		}
	}
}
