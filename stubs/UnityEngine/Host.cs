// Stand-in for the Unity engine (not the engine itself): the host side that Unity's player loop
// does. It registers scene builders, loads scenes, runs frames (Start, Update, invokes, coroutines,
// LateUpdate), delivers messages, instantiates and destroys objects, presses keys and keeps what
// the audio sources played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Timer { public Object owner; public double at; public float repeat; public Action action; }

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<double, Object>> doomed = new List<KeyValuePair<double, Object>>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static int building;
		static string pendingScene;
		static bool mouseNext;

		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool mouse;
		internal static int frame;
		internal static double time;

		/// <summary>Names of the clips the audio sources played, in order.</summary>
		public static readonly List<string> Played = new List<string>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Loads a scene now: all that DontDestroyOnLoad does not keep is destroyed.</summary>
		public static void Load(string name)
		{
			pendingScene = null;
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.dontDestroy).ToList()) DestroyNow(g);
			// The old scene is destroyed before the name is checked, so an unknown name leaves no
			// scene; Unity keeps the current scene when a load fails.
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			Application.loadedLevelName = name;
			building++;
			try { scenes[name](); } finally { building--; }
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) Wake(g);
		}

		internal static void LoadAtEndOfFrame(string name) { pendingScene = name; }

		/// <summary>Takes an object and its children out of the scene: a prefab is not found or updated.</summary>
		public static T MakePrefab<T>(T obj) where T : Object
		{
			foreach (GameObject g in Root(obj).Hierarchy()) { g.prefab = true; objects.Remove(g); }
			return obj;
		}

		public static void PressKey(KeyCode key) { keysNext.Add(key); }
		public static void PressMouse() { mouseNext = true; }

		/// <summary>Runs frames of the given length for that much game time.</summary>
		public static void Run(float seconds, float frameLength = 1f / 30f)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / frameLength));
			for (int i = 0; i < n; i++) Step(frameLength);
		}

		/// <summary>Destroys everything and clears the clock, as a new start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(g);
			coroutines.Clear(); timers.Clear(); doomed.Clear(); keys.Clear(); keysNext.Clear(); Played.Clear();
			pendingScene = null; mouse = mouseNext = false; time = 0; frame = 0;
			Time.timeScale = 1f;
		}

		static void Step(float frameLength)
		{
			frame++;
			float dt = frameLength * Time.timeScale;
			time += dt;
			Time.time = (float)time;
			Time.deltaTime = dt;
			Time.smoothDeltaTime = frame == 1 ? dt : Time.smoothDeltaTime + (dt - Time.smoothDeltaTime) * 0.2f;
			keys.Clear(); keys.UnionWith(keysNext); keysNext.Clear();
			mouse = mouseNext; mouseNext = false;

			foreach (MonoBehaviour b in Behaviours()) if (!b.started && b.awoken) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Call(b, "Update");
			foreach (Timer t in timers.ToList())
			{
				if (t.owner == null) { timers.Remove(t); continue; }
				if (time + 1e-6 < t.at) continue;
				if (t.repeat > 0) t.at += t.repeat; else timers.Remove(t);
				t.action();
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (frame >= c.resumeFrame && time + 1e-6 >= c.resumeAt) Advance(c);
				if (c.done) coroutines.Remove(c);
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Call(b, "LateUpdate");

			foreach (var d in doomed.ToList()) if (time + 1e-6 >= d.Key) { doomed.Remove(d); DestroyNow(d.Value); }
			if (pendingScene != null) Load(pendingScene);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		/// <summary>The live active objects of the loaded scenes.</summary>
		public static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

		internal static GameObject Root(Object obj)
		{
			Transform t = obj is GameObject g ? g.transform : ((Component)obj).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		internal static void Register(GameObject g) { objects.Add(g); }

		internal static void Added(Component c)
		{
			if (building == 0 && !c.gameObject.prefab && c.gameObject.activeInHierarchy) WakeComponent(c);
		}

		// The object and its children that are active, not going below an inactive one.
		static IEnumerable<GameObject> ActiveTree(GameObject g)
		{
			yield return g;
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.active)
					foreach (GameObject d in ActiveTree(child.gameObject)) yield return d;
		}

		static void Wake(GameObject root)
		{
			if (root.destroyed || root.prefab || !root.activeInHierarchy) return;
			foreach (GameObject g in ActiveTree(root).ToList())
				foreach (Component c in g.components.ToList()) WakeComponent(c);
		}

		static void WakeComponent(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Call(c, "Awake");
			if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
		}

		internal static void Activate(GameObject root, bool value)
		{
			if (root.prefab || building > 0) return;
			foreach (GameObject g in ActiveTree(root).ToList())
				foreach (Component c in g.components.ToList())
				{
					if (!value) { if (c.awoken) Call(c, "OnDisable"); }
					else if (!c.awoken) WakeComponent(c);
					else Call(c, "OnEnable");
				}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			doomed.Add(new KeyValuePair<double, Object>(time + t, obj));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			// Destroying a Transform here destroys its whole object; Unity refuses that with an
			// error.
			if (obj is Component comp && !(obj is Transform))
			{
				if (comp.awoken && comp.gameObject.activeInHierarchy) Call(comp, "OnDisable");
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			GameObject root = obj is GameObject go ? go : ((Component)obj).gameObject;
			if (root.activeInHierarchy && !root.prefab)
				foreach (GameObject g in ActiveTree(root).ToList())
					foreach (Component c in g.components.Where(c => c.awoken).ToList()) Call(c, "OnDisable");
			foreach (GameObject g in root.Hierarchy().ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
		}

		internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			GameObject src = original is GameObject og ? og : ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>();
			building++;
			try
			{
				List<GameObject> all = src.Hierarchy().ToList();
				foreach (GameObject s in all)
				{
					var d = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
					map[s] = d;
					map[s.transform] = d.transform;
					foreach (Component sc in s.components.Skip(1)) map[sc] = d.AddComponent(sc.GetType());
				}
				foreach (GameObject s in all)
				{
					Transform st = s.transform, dt = ((GameObject)map[s]).transform;
					if (s != src) dt.parent = (Transform)map[st.parent];
					dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
					foreach (Component sc in s.components.Skip(1)) CopyFields(sc, map[sc], sc.GetType(), map);
				}
			}
			finally { building--; }
			GameObject root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (building == 0) Wake(root);
			return (T)map[original];
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
		{
			// Every instance field is copied, private ones without SerializeField too, while
			// Unity's Instantiate leaves unserialized fields at their initial values.
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		// Values are copied as Unity serializes them: references into the copied hierarchy point at
		// the copy, lists, arrays and serializable classes are copied, anything else is shared.
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object u) return map.TryGetValue(u, out object m) ? m : u;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)v) list.Add(CopyValue(item, map));
				return list;
			}
			// Objects that are not serializable, such as dictionaries, are shared with the
			// original here; Unity does not serialize them, so its clone keeps its own initial
			// value.
			if (!type.IsDefined(typeof(SerializableAttribute), false)) return v;
			object obj = Activator.CreateInstance(type, true);
			CopyFields(v, obj, type, map);
			return obj;
		}

		/// <summary>The method that a message of that name reaches on a component of the type, or null.</summary>
		public static MethodInfo Method(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[key] = m;
		}

		static void Call(Component c, string name) { Deliver(c, Method(c.GetType(), name), null, name); }

		// A method that returns IEnumerator starts as a coroutine under its name.
		static void Deliver(Component c, MethodInfo m, object value, string name)
		{
			if (m != null && Call(c, m, value) is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, name);
		}

		// Reflection widens a number to the parameter's type and refuses to narrow it, as Unity does.
		internal static object Call(Component c, MethodInfo m, object value)
		{
			try
			{
				// With no value a one-parameter method gets null, which reflection turns into the
				// default for a value type; Unity logs an error instead of calling it.
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (ArgumentException)
			{
				Debug.LogError("Failed to call function " + m.Name + " of class " + c.GetType().Name + " with argument " + value);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return null;
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToList())
			{
				MethodInfo m = Method(c.GetType(), name);
				if (m == null) continue;
				received = true;
				Deliver(c, m, value, name);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			var c = new Coroutine { owner = owner, routine = routine, methodName = name };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; Debug.LogError(e); return; }
			c.resumeFrame = frame + 1;
			// Only WaitForSeconds delays by time; any other yield, a started Coroutine or
			// WaitForEndOfFrame too, resumes next frame, whereas Unity waits for a nested
			// coroutine to end and resumes WaitForEndOfFrame in the same frame.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines) if (c.owner == owner && c.methodName == name) c.done = true;
		}

		internal static void Schedule(Object owner, float delay, float repeat, Action action)
		{
			timers.Add(new Timer { owner = owner, at = time + delay, repeat = repeat, action = action });
		}

		internal static void Schedule(MonoBehaviour owner, float delay, float repeat, string name)
		{
			Schedule(owner, delay, repeat, () => Call(owner, name));
		}
	}
}
