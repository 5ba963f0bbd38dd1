// Stands in for the engine's object model: Object, Component, Behaviour, MonoBehaviour, GameObject, Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string _name = "";
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return (object)c != null ? c.go._name : _name; }
			set { Component c = this as Component; if ((object)c != null) c.go._name = value; else _name = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static Object Instantiate(Object original) { return EngineHost.Clone(original); }
		public static void Destroy(Object obj) { EngineHost.Destroy(obj, false); }
		public static void DestroyImmediate(Object obj) { EngineHost.Destroy(obj, true); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in EngineHost.comps)
				if (type.IsInstanceOfType(c) && !c.destroyed && c.go.activeInHierarchy) return c;
			return null;
		}
		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		[Obsolete] public bool active { get { return go.active; } set { go.SetActive(value); } }
		[Obsolete] public Animation animation { get { return GetComponent<Animation>(); } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		/// <summary>
		/// Setting enabled only stores the flag in this stub, while Unity also calls OnEnable or
		/// OnDisable on a behaviour whose GameObject is active.
		/// </summary>
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine); }
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly Transform tr;
		internal bool self = true, asset, placeholder;
		internal int depth;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			_name = name;
			this.asset = asset;
			if (!asset) EngineHost.objects.Add(this);
			tr = new Transform();
			Attach(tr);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
			if (asset) return;
			EngineHost.comps.Add(c);
			if (!placeholder && c.GetType().Assembly != EngineHost.engine) EngineHost.sceneTypes.Add(c.GetType());
		}

		internal Component Own(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return !asset && !destroyed && self && ((object)tr.par == null || tr.par.go.activeInHierarchy); } }
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			// Turning an object off only clears the flag in this stub, while Unity also calls
			// OnDisable on the enabled behaviours that go inactive with it.
			self = value;
			if (value) EngineHost.Wake(this);
		}

		// On a blank placeholder a missing component is added, as the prefab would have held it; not NGUI's drag
		// scripts (UIDragObject, UIDragDropItem): the code tests a drop surface for them, prefabs.txt says who has them.
		public Component GetComponent(Type type)
		{
			Component c = Own(type);
			if ((object)c == null && placeholder && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
				&& !typeof(UIDragObject).IsAssignableFrom(type) && !typeof(UIDragDropItem).IsAssignableFrom(type))
				c = AddComponent(type);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			Type t = EngineHost.TypeByName(type);
			return t == null ? null : GetComponent(t);
		}
		public Component AddComponent(Type componentType) { return EngineHost.Add(this, componentType); }
		[Obsolete] public Component AddComponent(string className)
		{
			Type t = EngineHost.TypeByName(className);
			if (t == null) Debug.Log("AddComponent: no component class named " + className);
			return t == null ? null : AddComponent(t);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy) return;
			foreach (Component c in comps) if (c is T) found.Add((T)c);
			foreach (Transform k in tr.kids) k.go.Collect(found);
		}

		public static GameObject Find(string name) { return EngineHost.Find(name); }
	}

	public class Transform : Component
	{
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		/// <summary>
		/// This stub keeps localEulerAngles apart from localRotation, so setting one leaves the
		/// other unchanged, while in Unity both read and write the same rotation.
		/// </summary>
		public Vector3 localEulerAngles { get; set; }
		// World position composes the parents' local positions (scale and rotation are left out).
		public Vector3 position
		{
			get { return (object)par == null ? localPosition : par.position + localPosition; }
			set { localPosition = (object)par == null ? value : value - par.position; }
		}
		public Transform parent { get { return par; } set { EngineHost.SetParent(this, value); } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform k in t.kids) if (k.go._name == part) { next = k; break; }
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}
		[Obsolete] public Transform FindChild(string name) { return Find(name); }
		public void DetachChildren() { foreach (Transform k in kids.ToArray()) k.parent = null; }
	}
}
