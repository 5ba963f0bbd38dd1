// Stands in for the engine's player loop: frames, messages, coroutines, invokes, destroy, instantiate, blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		// When set, each frame advances both clocks by exactly this many seconds.
		public static float? FixedDelta;
		public static bool QuitRequested;
		// Exceptions thrown by game code called from the engine (logged to stderr, as the engine does).
		public static readonly List<Exception> Errors = new List<Exception>();
		public const int PlaceholderArraySize = 16;
		const int PlaceholderDepth = 6;
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static readonly Assembly engine = typeof(Object).Assembly;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> comps = new List<Component>();
		internal static readonly HashSet<Type> sceneTypes = new HashSet<Type>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Inv> invokes = new List<Inv>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
		static Dictionary<string, string[]> prefabs;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double clockAtFrame;
		internal static double real, game;
		internal static float delta;
		static int frame;

		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public double until; public int last; }
		class Inv { public MonoBehaviour owner; public string name; public double due; public float rate; }

		internal static double RealNow { get { return FixedDelta.HasValue ? real : real + clock.Elapsed.TotalSeconds - clockAtFrame; } }

		public static void Frame()
		{
			frame++;
			double now = clock.Elapsed.TotalSeconds, d = FixedDelta.HasValue ? FixedDelta.Value : Math.Min(now - clockAtFrame, 1 / 3.0);
			real += FixedDelta.HasValue ? d : now - clockAtFrame;
			clockAtFrame = now;
			delta = (float)(d * Time.timeScale);
			game += delta;

			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (Component c in comps) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in all) if (Live(b)) Awake(b);
			foreach (MonoBehaviour b in all)
				if (Live(b) && b._enabled && !b.started) { b.started = true; Send(b, "Start"); }
			// Each frame sends only Start and Update. Unity also calls FixedUpdate and LateUpdate,
			// which no behaviour receives here.
			foreach (MonoBehaviour b in all)
				if (Live(b) && b._enabled && b.started) Send(b, "Update");

			foreach (Inv i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner == null) { invokes.Remove(i); continue; }
				if (i.due > game + 1e-6) continue;
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				if (!Send(i.owner, i.name)) Debug.Log("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
			}
			foreach (Routine r in routines.ToArray())
				if (!(r.wait is WaitForEndOfFrame) && Ready(r)) Step(r);
			foreach (Routine r in routines.ToArray())
				if (r.wait is WaitForEndOfFrame) Step(r);

			while (doomed.Count > 0)
			{
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list) Kill(o, true);
			}
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			foreach (Component c in comps) c.destroyed = true;
			objects.Clear(); comps.Clear(); sceneTypes.Clear();
			foreach (Object o in assets.Values) Kill(o, false);
			assets.Clear();
			routines.Clear(); invokes.Clear(); doomed.Clear(); Errors.Clear();
			real = game = 0; delta = 0; frame = 0;
			clockAtFrame = clock.Elapsed.TotalSeconds;
			Time.timeScale = 1;
			QuitRequested = false;
			PlayerPrefs.data = null;
		}

		public static List<GameObject> Roots()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in objects) if ((object)g.tr.par == null && !g.destroyed) list.Add(g);
			return list;
		}

		// The object under the touch when a drag ends (NGUI's UICamera.hoveredObject).
		public static GameObject Hovered;

		// The device's touch: OnClick on the enabled behaviours of an active object whose collider is not disabled.
		public static bool Click(GameObject go)
		{
			if (!Touchable(go)) return false;
			Message(go, "OnClick");
			return true;
		}

		// Press on the item, drag, release over the surface (null where it can't be touched): OnDragStart, then OnDragEnd.
		public static bool Drag(GameObject item, GameObject surface)
		{
			if (!Touchable(item)) return false;
			Message(item, "OnDragStart");
			Hovered = Touchable(surface) ? surface : null;
			Message(item, "OnDragEnd");
			Hovered = null;
			return true;
		}

		static bool Touchable(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			Collider col = go.Own(typeof(Collider)) as Collider;
			return (object)col == null || col._enabled;
		}

		static void Message(GameObject go, string name)
		{
			foreach (Component c in go.comps.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c)._enabled && !c.destroyed) Send(c, name);
		}

		// What the object really holds, without the placeholder's adding (for the screen printout).
		public static T Peek<T>(GameObject go) where T : Component { return go.Own(typeof(T)) as T; }

		public static string PathOf(GameObject go)
		{
			string path = go._name;
			for (Transform t = go.tr.par; (object)t != null; t = t.par) path = t.go._name + "/" + path;
			return path;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.go.activeInHierarchy; }

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// Message and Invoke targets: parameterless methods found by name, most derived first, private ones included.
		internal static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (byName.TryGetValue(name, out m)) return m;
			for (Type k = type; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				m = k.GetMethod(name, Any, null, Type.EmptyTypes, null);
			return byName[name] = m;
		}

		internal static bool Send(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			// The returned value is dropped, so a message method written as an IEnumerator, such
			// as a coroutine Start, runs none of its body. Unity runs an IEnumerator Start as a
			// coroutine.
			try { m.Invoke(c, null); } catch (Exception e) { Report(e); }
			return true;
		}

		static void Awake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			// Only Awake is sent. Unity follows it with OnEnable on an enabled behaviour, a call
			// this method never makes.
			if (c is MonoBehaviour) Send(c, "Awake");
		}

		// Runs Awake on the components of an object that is (now) active in the hierarchy, and below it.
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.comps.ToArray()) Awake(c);
			foreach (Transform k in g.tr.kids.ToArray()) Wake(k.go);
		}

		internal static void SetParent(Transform t, Transform p)
		{
			Vector3 world = t.position;
			if ((object)t.par != null) t.par.kids.Remove(t);
			t.par = p == null ? null : p;
			if ((object)t.par != null) t.par.kids.Add(t);
			t.position = world;
			Wake(t.go);
		}

		internal static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject g in objects)
				if (g.activeInHierarchy && Matches(g.tr, parts)) return g;
			return null;
		}

		static bool Matches(Transform t, string[] parts)
		{
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (i == 0 && parts[0].Length == 0) return (object)t == null;
				if ((object)t == null || t.go._name != parts[i]) return false;
				t = t.par;
			}
			return true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			if (e == null) return null;
			if (!owner.go.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static bool Ready(Routine r)
		{
			if (r.last >= frame) return false;
			if (r.wait is WaitForSeconds) return game + 1e-6 >= r.until;
			WWW w = r.wait as WWW;
			// Any other yield, including the Coroutine from a nested StartCoroutine, resumes on
			// the next frame. Unity waits until that nested coroutine has finished.
			return w == null || w.isDone;
		}

		static void Step(Routine r)
		{
			if (r.owner == null || !r.owner.go.activeInHierarchy) { routines.Remove(r); return; }
			r.last = frame;
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); routines.Remove(r); return; }
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { routines.Remove(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wait = y;
				if (y is WaitForSeconds) r.until = game + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			invokes.Add(new Inv { owner = owner, name = name, due = game + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => (object)i.owner == owner && (name == null || i.name == name));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return invokes.Exists(i => (object)i.owner == owner && i.name == name);
		}

		internal static void Destroy(Object o, bool now)
		{
			if ((object)o == null || o.destroyed) return;
			if (now) Kill(o, true);
			else if (!doomed.Contains(o)) doomed.Add(o);
		}

		static void Kill(Object o, bool messages)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if ((object)g != null)
			{
				foreach (Component c in g.comps.ToArray()) if (!(c is Transform)) Kill(c, messages);
				foreach (Transform k in g.tr.kids.ToArray()) Kill(k.go, messages);
				g.destroyed = g.tr.destroyed = true;
				if ((object)g.tr.par != null) g.tr.par.kids.Remove(g.tr);
				objects.Remove(g);
				comps.Remove(g.tr);
				return;
			}
			Component m = o as Component;
			if ((object)m == null) { o.destroyed = true; return; }
			if (m is Transform) { Debug.Log("Destroying the transform component is not allowed."); return; }
			if (messages && m.awoken && m is MonoBehaviour) Send(m, "OnDestroy");
			m.destroyed = true;
			m.go.comps.Remove(m);
			comps.Remove(m);
		}

		// A class name resolved over the loaded assemblies: global namespace and UnityEngine components.
		internal static Type TypeByName(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (scanned.Contains(a)) continue;
				scanned.Add(a);
				if (a != engine && Array.Find(a.GetReferencedAssemblies(), n => n.Name == engine.GetName().Name) == null) continue;
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type k in all)
					if (k != null && !k.IsNested && !k.IsGenericTypeDefinition && (k.Namespace == null || k.Namespace == "UnityEngine")
						&& typeof(Component).IsAssignableFrom(k) && (!types.ContainsKey(k.Name) || a != engine))
						types[k.Name] = k;
			}
			types.TryGetValue(name, out t);
			return t;
		}

		internal static Component Add(GameObject g, Type t)
		{
			if (t == typeof(Transform)) return g.tr;
			Component c;
			try { c = (Component)Activator.CreateInstance(t, true); }
			catch (Exception e) { Report(e); return null; }
			g.Attach(c);
			if (g.placeholder) { Fill(c, g); Alias(c); }
			Defaults(c, 0);
			if (g.activeInHierarchy) Awake(c);
			return c;
		}

		// Resources.Load of a prefab: a blank placeholder carrying the class named like it and those listed in prefabs.txt.
		internal static GameObject Placeholder(string name)
		{
			GameObject g = new GameObject(name, true) { placeholder = true };
			Type t = TypeByName(name);
			Prefabs();
			if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t)) Add(g, t);
			Carry(g, name);
			// "Prefab/Child: Classes" lines: children the prefab holds that no field names ("Prefab/Field/Child" inside a field's object).
			foreach (string key in prefabs.Keys)
				if (key.StartsWith(name + "/"))
				{
					GameObject h = g;
					foreach (string part in key.Substring(name.Length + 1).Split('/'))
					{
						Transform k = h.tr.Find(part);
						h = (object)k != null ? k.go : (GameObject)Child(h, part, typeof(GameObject));
					}
					Carry(h, key);
				}
			return g;
		}

		static void Prefabs()
		{
			if (prefabs != null) return;
			prefabs = new Dictionary<string, string[]>();
			char[] sep = { ' ', '\t', ',' };
			using (StreamReader r = new StreamReader(engine.GetManifestResourceStream("prefabs.txt")))
				for (string line; (line = r.ReadLine()) != null; )
				{
					int i = line.IndexOf(':'), n = line.IndexOf('>'), s = line.IndexOf('/');
					if (line.TrimStart().StartsWith("#")) continue;
					if (n > s && s > 0)
					{
						foreach (string f in line.Substring(n + 1).Split(sep, StringSplitOptions.RemoveEmptyEntries))
							prefabs[line.Substring(0, s) + ">" + f] = new[] { line.Substring(s + 1, n - s - 1).Trim() };
						if (line[s + 1] == '-') prefabs[line.Substring(0, n).Trim().Replace('/', '>')] = new string[0];
					}
					else if (i > 0)
						prefabs[line.Substring(0, i).Trim()] = line.Substring(i + 1).Split(sep, StringSplitOptions.RemoveEmptyEntries);
				}
		}

		// "Class/Parent > Fields" lines: the objects of these fields sit inside Parent's ("-Parent": it starts inactive); Parent is a field
		// (itself inside its own Parent if it has one) or an element of an array field (Field0, Field1...); for an array Parent and array
		// Fields, element i of each sits in Parent's element i; a Field such as Name1 is element 1 of array Name alone.
		static GameObject Holder(Component c, Type k, GameObject g, string field, int i = -1)
		{
			string[] p;
			if (i >= 0 && prefabs != null && prefabs.ContainsKey(k.Name + ">" + field + i)) field += i;
			if (prefabs == null || !prefabs.TryGetValue(k.Name + ">" + field, out p)) return g;
			string name = p[0].TrimStart('-'), array = name.TrimEnd("0123456789".ToCharArray());
			FieldInfo f = k.GetField(name);
			if (f != null && f.FieldType.IsArray) { name += i; f = null; }
			object v = f == null ? Made(c, k, k.GetField(array), g).GetValue(int.Parse(name.Substring(array.Length))) : f.GetValue(c);
			if (v == null || v is Object && (Object)v == null) { f.SetValue(c, v = Child(Holder(c, k, g, name), name, f.FieldType)); StartOff(k, name, v); }
			return v is Component ? ((Component)v).gameObject : (GameObject)v;
		}

		// An array field's objects: N of them ("Class.Field: N" lines, else the default), each inside its holder.
		static Array Made(Component c, Type k, FieldInfo f, GameObject g)
		{
			string[] n;
			int size;
			if (prefabs == null || !prefabs.TryGetValue(k.Name + "." + f.Name, out n) || !int.TryParse(n[0], out size)) size = PlaceholderArraySize;
			Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(f.FieldType.GetElementType(), size);
			f.SetValue(c, a);
			for (int i = 0; i < a.Length; i++)
				if (a.GetValue(i) == null)
				{
					a.SetValue(Child(Holder(c, k, g, f.Name, i), f.Name + i, f.FieldType.GetElementType()), i);
					StartOff(k, f.Name, a.GetValue(i));
					StartOff(k, f.Name + i, a.GetValue(i));
				}
			return a;
		}

		// "Class/-Field >" lines (with or without fields inside): that field's object, an array's elements or FieldN alone, starts inactive.
		static void StartOff(Type k, string name, object o)
		{
			if (prefabs != null && prefabs.ContainsKey(k.Name + ">-" + name)) (o as GameObject ?? ((Component)o).go).self = false;
		}

		static void Carry(GameObject g, string key)
		{
			string[] extra;
			if (prefabs.TryGetValue(key, out extra))
				foreach (string cls in extra)
				{
					// "-Field": the prefab leaves that field of the classes carried before it empty (no object made for it).
					if (cls[0] == '-')
					{
						foreach (Component o in g.comps.ToArray())
						{
							FieldInfo f = o.GetType().GetField(cls.Substring(1));
							if (f == null) continue;
							object v = f.GetValue(o);
							f.SetValue(o, null);
							if (v is Component || v is GameObject) Kill(v is Component ? ((Component)v).go : (GameObject)v, false);
						}
						continue;
					}
					Type k = TypeByName(cls);
					if (k == null) Debug.Log("prefabs.txt: no component class named " + cls);
					else if ((object)g.Own(k) == null) Add(g, k);
				}
		}

		// "Class.Field: Holder" lines: the field's component sits on the object of field Holder; for an array field, "Class.Field: name": its objects are named name0, name1...
		static void Alias(Component c)
		{
			string[] p;
			if (prefabs != null)
				foreach (FieldInfo f in c.GetType().GetFields())
					if (prefabs.TryGetValue(c.GetType().Name + "." + f.Name, out p) && !char.IsDigit(p[0][0]))
					{
						// "Class.Field: -BoxCollider": the field's objects start with their collider off (the code turns it on).
						if (p[0] == "-BoxCollider") { foreach (Component e in f.FieldType.IsArray ? (Array)f.GetValue(c) : new[] { f.GetValue(c) }) ((BoxCollider)e.GetComponent(typeof(BoxCollider))).enabled = false; continue; }
						FieldInfo h = c.GetType().GetField(p[0]);
						if (h == null) { int i = 0; foreach (Component e in (Array)f.GetValue(c)) e.go.name = p[0] + i++; continue; }
						object v = h.GetValue(c);
						GameObject o = v is Component ? ((Component)v).go : (GameObject)v;
						f.SetValue(c, o.Own(f.FieldType) ?? Add(o, f.FieldType));
					}
		}

		// "Class.Field.List: Method" lines: in the prefab, that event list of the field's object (e.g. a tween's onFinished) calls Method.
		static void Bind(MonoBehaviour c)
		{
			foreach (KeyValuePair<string, string[]> kv in prefabs)
			{
				string[] key = kv.Key.Split('.');
				if (key.Length != 3 || key[0] != c.GetType().Name) continue;
				object o = c.GetType().GetField(key[1]).GetValue(c);
				((IList)o.GetType().GetField(key[2]).GetValue(o)).Add(new EventDelegate(c, kv.Value[0]));
			}
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static Type Elem(Type t) { return t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null; }

		// Field types a placeholder makes up children for; scene scripts (types seen on live non-placeholder objects) are left null.
		static bool Fillable(Type t)
		{
			return t != null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !sceneTypes.Contains(t));
		}

		static void Fill(Component c, GameObject g)
		{
			if (g.depth >= PlaceholderDepth) return;
			for (Type k = c.GetType(); k != null && k.Assembly != engine; k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType, et = Elem(ft);
					object v = f.GetValue(c);
					if (Fillable(ft))
					{
						if (v == null || v is Object && (Object)v == null) { f.SetValue(c, v = Child(Holder(c, k, g, f.Name), f.Name, ft)); StartOff(k, f.Name, v); }
					}
					else if (ft.IsArray && Fillable(et)) Made(c, k, f, g);
					else if (IsList(ft) && Fillable(et))
					{
						IList l = (IList)v ?? (IList)Activator.CreateInstance(ft);
						for (int i = l.Count; i < PlaceholderArraySize; i++) l.Add(Child(Holder(c, k, g, f.Name), f.Name + i, et));
						f.SetValue(c, l);
					}
				}
		}

		static object Child(GameObject g, string name, Type t)
		{
			GameObject ch = new GameObject(name, g.asset) { placeholder = true, depth = g.depth + 1 };
			ch.tr.par = g.tr;
			g.tr.kids.Add(ch.tr);
			if (t == typeof(GameObject)) return ch;
			return Add(ch, t);
		}

		// The engine's serialization of public fields: null arrays and lists become empty, [Serializable] classes are made.
		static void Defaults(object o, int depth)
		{
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type ft = f.FieldType;
				if (f.IsInitOnly || f.GetValue(o) != null) continue;
				if (ft.IsArray && Storable(ft.GetElementType())) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
				else if (IsList(ft) && Storable(Elem(ft))) f.SetValue(o, Activator.CreateInstance(ft));
				else if (SerialClass(ft) && ft.Assembly != engine && depth < 7)
				{
					object n = Activator.CreateInstance(ft, true);
					Defaults(n, depth + 1);
					f.SetValue(o, n);
				}
			}
		}

		static bool SerialClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool Storable(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.IsValueType && t.Namespace == "UnityEngine" || SerialClass(t);
		}

		// Instantiate: clones the whole GameObject tree; references into the tree point to the clones.
		internal static Object Clone(Object o)
		{
			if (o == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component oc = o as Component;
			GameObject src = o as GameObject ?? ((object)oc != null ? oc.go : null);
			if ((object)src == null) return o.Copy();
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, null, map);
			copy._name = src._name + "(Clone)";
			foreach (KeyValuePair<object, object> kv in map)
			{
				Component from = kv.Key as Component;
				if ((object)from == null || from is Transform) continue;
				// Every instance field is copied, private and non-serialized ones too, into an
				// object whose constructor and field initializers never ran. Unity's Instantiate
				// copies only serialized fields and leaves the rest as their initializers set
				// them.
				for (Type k = from.GetType(); k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
					foreach (FieldInfo f in k.GetFields(Any)) f.SetValue(kv.Value, CopyValue(f.GetValue(from), map, 0));
				if (from is Behaviour) ((Behaviour)kv.Value)._enabled = ((Behaviour)from)._enabled;
			}
			foreach (KeyValuePair<object, object> kv in map)
				if (kv.Key is MonoBehaviour && ((Component)kv.Key).go.asset && ((Component)kv.Key).go.placeholder) Bind((MonoBehaviour)kv.Value);
			Wake(copy);
			return (object)oc != null ? (Object)map[oc] : copy;
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			GameObject n = new GameObject(s._name, false) { self = s.self, placeholder = s.placeholder, depth = s.depth };
			map[s] = n;
			map[s.tr] = n.tr;
			n.tr.localPosition = s.tr.localPosition;
			n.tr.localScale = s.tr.localScale;
			n.tr.localRotation = s.tr.localRotation;
			n.tr.localEulerAngles = s.tr.localEulerAngles;
			if ((object)parent != null) { n.tr.par = parent; parent.kids.Add(n.tr); }
			foreach (Component c in s.comps)
				if (!(c is Transform))
				{
					Component m = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
					n.Attach(m);
					map[c] = m;
				}
			foreach (Transform k in s.tr.kids) CloneTree(k.go, n.tr, map);
			return n;
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is ValueType || v is string) return v;
			if (v is Delegate) return null;
			object m;
			if (map.TryGetValue(v, out m)) return m;
			Type t = v.GetType();
			Array a = v as Array;
			if (a != null)
			{
				Array b = (Array)a.Clone();
				if (!t.GetElementType().IsValueType)
					for (int i = 0; i < b.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return b;
			}
			if (IsList(t) || t == typeof(ArrayList))
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map, depth));
				return l;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>) || t == typeof(Hashtable))
			{
				IDictionary d = (IDictionary)Activator.CreateInstance(t);
				// Entries are copied as they stand, without remapping keys or values into the
				// clone. Unity does not serialize dictionaries, so after its Instantiate such a
				// field holds what its initializer made.
				foreach (DictionaryEntry e in (IDictionary)v) d[e.Key] = e.Value;
				return d;
			}
			if (SerialClass(t) && t.Assembly != engine && depth < 8)
			{
				object n = RuntimeHelpers.GetUninitializedObject(t);
				for (Type k = t; k != null; k = k.BaseType)
					foreach (FieldInfo f in k.GetFields(Any)) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
				return n;
			}
			return v;
		}
	}
}
