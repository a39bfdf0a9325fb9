// Stands in for the Unity player itself: the object registry, the lifecycle calls (found by
// reflection), coroutines, Invoke, deferred destroys, scene loads, prefabs and the frame loop,
// with the controls a host program or a test uses to drive it.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every stepped frame advances game time by exactly this amount, whatever wall-clock time
		/// passed, while Unity's frame time follows real elapsed time.
		/// </summary>
		public static float FrameTime = 1f / 30f;
		public static bool QuitRequested;                             // set by Application.Quit
		public static readonly List<Exception> Exceptions = new List<Exception>(); // thrown by game code the loop called

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour mb, string name, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<(string name, bool additive, AsyncOperation op)> loads = new List<(string, bool, AsyncOperation)>();
		static readonly ConcurrentQueue<Action> posts = new ConcurrentQueue<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool buildingTemplate;
		internal static int inflight;                                   // background requests (WWW) not yet posted back

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Action<GameObject> build) { prefabs[path] = build; templates.Remove(path); }
		public static void Post(Action a) { posts.Enqueue(a); }

		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Frame(); }
		public static bool StepUntil(Func<bool> done, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++) { if (done()) return true; Frame(); }
			return done();
		}

		// First / every component of type T not destroyed (active or not), in creation order.
		public static T Find<T>() where T : Component { return FindAll<T>().FirstOrDefault(); }
		public static List<T> FindAll<T>() where T : Component
		{
			var list = new List<T>();
			foreach (GameObject go in Live()) foreach (Component c in go.components) if (c is T t && Object.Alive(c)) list.Add(t);
			return list;
		}

		// Gives each null serialized GameObject/Transform/engine or NGUI component field a blank child
		// object, and each null array or list an empty one, as the editor's wiring would have filled
		// them. Fields of the game's own component types stay null: the scene builder wires those.
		public static T Wire<T>(T c) where T : Component
		{
			for (Type ty = c.GetType(); ty != typeof(MonoBehaviour) && ty != typeof(Component) && ty != null; ty = ty.BaseType)
				foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Cloner.Serialized(f)) continue;
					object v = f.GetValue(c);
					if (v is Object o ? Object.Alive(o) : v != null) continue;
					Type t = f.FieldType;
					if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
					else if (t.IsGenericType) f.SetValue(c, Activator.CreateInstance(t));
					else if (t == typeof(GameObject)) f.SetValue(c, NewChild(c.gameObject, f.Name));
					else if (t == typeof(Transform)) f.SetValue(c, NewChild(c.gameObject, f.Name).transform);
					else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Assembly == typeof(Host).Assembly) f.SetValue(c, NewChild(c.gameObject, f.Name).AddComponent(t));
				}
			return c;
		}
		static GameObject NewChild(GameObject parent, string name)
		{
			GameObject go = GameObject.Blank(name);
			go.template = parent.template;
			go.transform.SetParent(parent.transform, false);
			if (parent.live) Adopt(go);
			return go;
		}

		public static void Reset()
		{
			foreach (GameObject go in Live()) if (go.transform.parent == null) DestroyNow(go);
			live.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear(); templates.Clear();
			while (posts.TryDequeue(out _)) { }
			Time.Reset(); Input.Clear(); GUI.pressed.Clear();
			Application.loadedLevelName = ""; QuitRequested = false; Exceptions.Clear();
			PlayerPrefs.Drop(); Random.Reseed(); Handheld.vibrations = 0; NGUITools.soundVolume = 1f; AndroidJavaObject.Calls.Clear();
		}

		// --- host input: seen by the next frame stepped, then cleared ---
		public static void Touch(Vector2 position, TouchPhase phase = TouchPhase.Began) { Input.touches.Add(new Touch { position = position, phase = phase }); }
		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }
		public static void MouseDown(int button = 0) { Input.mouseDown.Add(button); }
		public static void PressGuiButton(string label) { GUI.pressed.Add(label); }

		// --- registry ---
		internal static GameObject[] Live() { return live.ToArray(); }

		internal static void Adopt(GameObject go)
		{
			if (go.template || go.live) return;
			MarkLive(go);
			if (go.activeInHierarchy) Activate(go);
		}
		static void MarkLive(GameObject go)
		{
			go.live = true; live.Add(go);
			foreach (Transform ch in go.transform.children) MarkLive(ch.gameObject);
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && !b.destroyed && go.activeInHierarchy)
				{
					if (!b.awoken) Awaken(b);
					else if (b.enabled) Call(b, "OnEnable");
				}
			foreach (Transform ch in go.transform.children.ToArray()) if (ch.gameObject.activeSelf) Activate(ch.gameObject);
		}
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.awoken && !b.destroyed)
				{
					if (b.enabled) Call(b, "OnDisable");
					if (b is MonoBehaviour mb) Stop(mb, r => true);
				}
			foreach (Transform ch in go.transform.children.ToArray()) if (ch.gameObject.activeSelf) Deactivate(ch.gameObject);
		}
		internal static void Awaken(Component c)
		{
			if (!(c is Behaviour b) || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		// --- reflection calls ---
		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}
		internal static object CallMethod(Object target, string name, object arg, out bool found)
		{
			MethodInfo m = Method(target.GetType(), name);
			found = m != null;
			if (m == null) return null;
			if (m.GetParameters().Length == 1 && arg == null && m.GetParameters()[0].ParameterType.IsValueType)
				arg = Activator.CreateInstance(m.GetParameters()[0].ParameterType);
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
			catch (ArgumentException e) { Report(e); return null; }
		}
		internal static void Call(Behaviour b, string name)
		{
			object r = CallMethod(b, name, null, out bool found);
			if (r is IEnumerator e && b is MonoBehaviour mb) Start(mb, e, name);
		}
		internal static bool CallMessage(Component c, string name, object arg)
		{
			object r = CallMethod(c, name, arg, out bool found);
			if (r is IEnumerator e && c is MonoBehaviour mb) Start(mb, e, name);
			return found;
		}
		static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// --- coroutines ---
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, name = name };
			co.stack.Push(routine);
			routines.Add(co);
			Advance(co);
			return co;
		}
		static void Advance(Coroutine co)
		{
			co.frame = Time.frameCount; co.wait = null;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); Finish(co); return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); if (co.stack.Count == 0) Finish(co); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				co.wait = y;
				return;
			}
		}
		static void Finish(Coroutine co)
		{
			co.done = true;
			routines.Remove(co);
			foreach (Coroutine w in routines.ToArray()) if (w.wait == co && !w.done) Advance(w);
		}
		internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in routines.ToArray()) if (co.owner == (object)owner && which(co)) { co.done = true; routines.Remove(co); }
		}
		static bool Ready(Coroutine co)
		{
			switch (co.wait)
			{
				case WaitForEndOfFrame _: return false;
				case WaitForSeconds _: return Time.time >= co.resumeAt - 1e-5f && Time.frameCount > co.frame;
				case Coroutine c: return c.done;
				case AsyncOperation a: return a.isDone;
				case CustomYieldInstruction y: return !y.keepWaiting;
				default: return Time.frameCount > co.frame;
			}
		}

		// --- Invoke ---
		internal static void Invoke(MonoBehaviour mb, string name, float t) { invokes.Add((mb, name, Time.time + t)); }
		internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name)); }

		// --- destroy ---
		internal static void DestroyLater(Object obj, float t)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null && go.template) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			destroys.Add((obj, t > 0 ? Time.time + t : float.MinValue));
		}
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && go.live) Deactivate(go);
				Kill(go);
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
				if (c is Behaviour b && b.awoken && c.gameObject.activeInHierarchy)
				{
					if (b.enabled) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				if (c is MonoBehaviour mb) { Stop(mb, r => true); CancelInvoke(mb, null); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}
		static void Kill(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
				if (c is MonoBehaviour mb) { Stop(mb, r => true); CancelInvoke(mb, null); }
				c.destroyed = true;
			}
			foreach (Transform ch in go.transform.children.ToArray()) Kill(ch.gameObject);
			go.destroyed = true;
			live.Remove(go);
		}

		// --- scenes and prefabs ---
		internal static AsyncOperation Load(string name, bool additive)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			var op = new AsyncOperation();
			// The load runs at the end of the frame it is requested in, and its operation is done
			// then, while Unity's asynchronous loads can take several frames.
			loads.Add((name, additive, op));
			return op;
		}
		internal static GameObject Template(string path)
		{
			if (templates.TryGetValue(path, out GameObject go)) return go;
			if (!prefabs.TryGetValue(path, out Action<GameObject> build)) return null;
			bool was = buildingTemplate;
			buildingTemplate = true;
			try { go = new GameObject(path.Substring(path.LastIndexOf('/') + 1)); build(go); }
			finally { buildingTemplate = was; }
			return templates[path] = go;
		}

		// --- the frame ---
		static void Frame()
		{
			// Requests answer by the next frame, however fast frames are stepped, so runs repeat.
			for (int waited = 0; System.Threading.Volatile.Read(ref inflight) > 0 && waited < 60000; waited++) System.Threading.Thread.Sleep(1);
			// The wait above gives up after 60000 sleeps of at least a millisecond each, and the
			// frame then goes on with requests still pending; Unity's frames never wait for them.
			Time.Advance(FrameTime);
			// What an answer posts in turn waits for the next frame.
			for (int n = posts.Count; n > 0 && posts.TryDequeue(out Action a); n--) { try { a(); } catch (Exception e) { Report(e); } }

			List<Behaviour> all = Behaviours();
			foreach (Behaviour b in all)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			// Nothing here calls FixedUpdate, which Unity runs on its fixed timestep before
			// Update.
			foreach (Behaviour b in all) if (b.started && Runs(b)) Call(b, "Update");

			foreach (var inv in invokes.ToArray())
				if (inv.at <= Time.time + 1e-5f && invokes.Remove(inv) && Object.Alive(inv.mb)) CallMethod(inv.mb, inv.name, null, out _);
			foreach (Coroutine co in routines.ToArray())
				if (!co.done && Ready(co)) Advance(co);

			foreach (Behaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "LateUpdate");
			// OnGUI runs once per stepped frame here, while Unity calls it once per GUI event,
			// usually several times a frame.
			foreach (Behaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "OnGUI");
			foreach (Coroutine co in routines.ToArray())
				if (!co.done && co.wait is WaitForEndOfFrame) Advance(co);

			foreach (var d in destroys.ToArray())
				if (d.at <= Time.time + 1e-5f) { destroys.Remove(d); DestroyNow(d.obj); }
			foreach (var l in loads.ToArray())
			{
				loads.Remove(l);
				if (!l.additive)
				{
					foreach (GameObject go in Live()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
					Application.loadedLevelName = l.name;
				}
				try { scenes[l.name](); } catch (Exception e) { Report(e); }
				l.op.Done();
			}
			Input.Clear();
		}
		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy && b is MonoBehaviour; }
		static List<Behaviour> Behaviours()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in live) if (go.activeInHierarchy) foreach (Component c in go.components) if (c is Behaviour b) list.Add(b);
			return list;
		}
	}
}
