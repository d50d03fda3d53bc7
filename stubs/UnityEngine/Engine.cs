// Stand-in for the Unity engine, not the engine: the player loop that a host (Play, the tests)
// drives: scene loading from the build list, frames, scripts' messages, coroutines, Invokes,
// destroys and copies. Nothing of the game's logic lives here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Call
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public double due;
			public readonly float repeat;
			public Call(MonoBehaviour owner, string method, double due, float repeat) { this.owner = owner; this.method = method; this.due = due; this.repeat = repeat; }
		}

		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public long frame;
		}

		public const double FrameTime = 1 / 60.0, FixedStep = 0.02;

		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
		static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly List<string> labels = new List<string>();
		internal static bool building;
		internal static double now, fixedNow;
		internal static bool inFixedStep;
		internal static long frame;
		static int pendingLoad = -1;

		/// <summary>Called with the scene's name after each load.</summary>
		public static event Action<string> SceneLoaded;
		public static bool QuitRequested { get; internal set; }
		/// <summary>Script exceptions and errors logged so far.</summary>
		public static int Errors { get; internal set; }
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static IReadOnlyList<string> Labels => labels;
		/// <summary>The scene's live objects, kept ones included, in creation order.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed);
		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

		/// <summary>Adds a scene to the build list; its index is its place in the list.</summary>
		public static void Register(string name, Action build) => buildList.Add((name, build));
		internal static int SceneIndex(string name) => buildList.FindIndex(s => s.name == name);
		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= buildList.Count) Debug.LogError("Scene " + index + " is not in the build list");
			else pendingLoad = index;
		}

		/// <summary>Forgets every object, the build list, time and input, as a new run would.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToList()) Kill(g);
			objects.Clear(); kept.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
			buildList.Clear(); labels.Clear(); Physics2D.Clear(); Input.Clear();
			now = fixedNow = 0; frame = 0; pendingLoad = -1; Time.timeScale = 1f;
			QuitRequested = false; Errors = 0;
			Application.loadedLevel = -1; Application.loadedLevelName = null;
			Screen.Reset(); GUI.skin = new GUISkin();
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (var g in root.transform.Tree()) { g.inScene = false; objects.Remove(g); }
			return root;
		}

		internal static void Add(GameObject g) => objects.Add(g);

		/// <summary>Loads a scene now: what DontDestroyOnLoad does not keep is destroyed, then the builder runs.</summary>
		public static void Load(int index)
		{
			foreach (var g in objects.ToList())
				if (!g.destroyed && !Kept(g)) Kill(g);
			objects.RemoveAll(g => g.destroyed);
			int first = objects.Count;
			Application.loadedLevel = index;
			Application.loadedLevelName = buildList[index].name;
			building = true;
			try { buildList[index].build(); }
			finally { building = false; }
			var fresh = objects.Skip(first).ToList();
			foreach (var s in fresh.Where(g => g.activeInHierarchy).SelectMany(Scripts).ToList())
				if (!s.awoken) Wake(s);
			SceneLoaded?.Invoke(Application.loadedLevelName);
		}

		public static void Load(string name) => Load(SceneIndex(name));

		static bool Kept(GameObject g)
		{
			for (var t = g.transform; t != null; t = t.parent) if (kept.Contains(t.gameObject)) return true;
			return false;
		}

		/// <summary>One frame of 1/60 s real time.</summary>
		public static void Frame()
		{
			frame++;
			Input.NextFrame();
			now += FrameTime * Time.timeScale;
			StartAll();
			while (fixedNow + FixedStep <= now + 1e-9)
			{
				fixedNow += FixedStep;
				inFixedStep = true;
				foreach (var s in Running()) if (s.started) Message(s, "FixedUpdate");
				inFixedStep = false;
				Physics2D.Step();
			}
			StartAll();
			foreach (var s in Running()) if (s.started) Message(s, "Update");
			foreach (var r in coroutines.ToList())
				if (coroutines.Contains(r) && r.frame < frame && now + 1e-9 >= r.due) Step(r);
			foreach (var c in invokes.Where(c => now + 1e-9 >= c.due).OrderBy(c => c.due).ToList())
			{
				if (!invokes.Contains(c) || c.owner.destroyed) continue;
				if (c.repeat > 0) c.due += c.repeat; else invokes.Remove(c);
				Run(c.owner, Method(c.owner.GetType(), c.method, 0), null);
			}
			labels.Clear();
			foreach (var s in Running()) Message(s, "OnGUI");
			foreach (var d in doomed.Where(d => d.due <= now + 1e-9).ToList())
			{
				doomed.Remove(d);
				if (!d.obj.destroyed) Kill(d.obj);
			}
			objects.RemoveAll(g => g.destroyed);
			if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; Load(i); }
		}

		/// <summary>Runs frames for the given seconds of real time (at least one frame).</summary>
		public static void Run(double seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		static void StartAll()
		{
			foreach (var s in Running())
				if (!s.started && Alive(s)) { s.started = true; Message(s, "Start"); }
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject g) => g.components.OfType<MonoBehaviour>();

		/// <summary>Enabled scripts of active scene objects, as they stand when the phase begins.</summary>
		static List<MonoBehaviour> Running() => objects.Where(g => !g.destroyed && g.activeInHierarchy)
			.SelectMany(Scripts).ToList();

		static bool Alive(MonoBehaviour s) => !s.destroyed && s.gameObject.activeInHierarchy && s.enabled;

		static void Message(MonoBehaviour s, string name)
		{
			if (Alive(s)) Run(s, Method(s.GetType(), name, 0), null);
		}

		internal static void Wake(GameObject g)
		{
			foreach (var s in Scripts(g).ToList()) Wake(s);
		}

		static void Wake(MonoBehaviour s)
		{
			if (!s.awoken) { s.awoken = true; Run(s, Method(s.GetType(), "Awake", 0), null); }
			if (s.enabled && !s.destroyed && s.gameObject.activeInHierarchy) Run(s, Method(s.GetType(), "OnEnable", 0), null);
		}

		internal static void Sleep(GameObject g)
		{
			foreach (var s in Scripts(g).ToList())
			{
				if (s.awoken && s.enabled) Run(s, Method(s.GetType(), "OnDisable", 0), null);
				coroutines.RemoveAll(r => r.owner == s);
			}
			Physics2D.Forget(g);
		}

		/// <summary>The instance method of that name with that many parameters, private ones included.</summary>
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = m;
		}

		/// <summary>Calls a script's method; like the engine, an exception is logged and play goes on.</summary>
		internal static object Run(MonoBehaviour s, MethodInfo m, object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(s, args); }
			catch (TargetInvocationException e)
			{
				Errors++;
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		/// <summary>Calls the method on every script of the objects; with no receiver it logs an error unless told not to.</summary>
		internal static void Send(IEnumerable<GameObject> targets, string name, SendMessageOptions options)
		{
			bool received = false;
			foreach (var g in targets.ToList())
				foreach (var s in Scripts(g).ToList())
				{
					var m = Method(s.GetType(), name, 0);
					if (m == null || s.destroyed) continue;
					received = true;
					Run(s, m, null);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Sends a physics message to the scripts of an object that has them; no receiver is no error.</summary>
		internal static void Notify(GameObject g, string name, object arg)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (var s in Scripts(g).ToList())
				if (Alive(s)) Run(s, Method(s.GetType(), name, 1), new[] { arg });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			coroutines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Errors++; Console.Error.WriteLine(e); more = false; }
			if (!more || !coroutines.Contains(r)) { coroutines.Remove(r); return; }
			r.frame = frame;
			r.due = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is GameObject g) doomed.Add((g, now + t));
			else if (obj != null) obj.destroyed = true;
		}

		/// <summary>Destroys an object and all below it now: OnDisable where it was running, then OnDestroy.</summary>
		static void Kill(GameObject root)
		{
			var tree = root.transform.Tree().ToList();
			if (root.inScene && root.activeInHierarchy) foreach (var g in tree.Where(g => g.activeInHierarchy)) Sleep(g);
			foreach (var g in tree)
				foreach (var s in Scripts(g).ToList())
					if (s.awoken) Run(s, Method(s.GetType(), "OnDestroy", 0), null);
			foreach (var g in tree)
			{
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
				coroutines.RemoveAll(r => r.owner.gameObject == g);
				invokes.RemoveAll(c => c.owner.gameObject == g);
				Physics2D.Forget(g);
			}
			root.transform.parent = null;
			kept.Remove(root);
		}

		/// <summary>Copies a GameObject with its children, tag, active flags and components; references inside point at the copy.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = Clone(source, null, map);
			foreach (var (from, to) in map.Where(p => p.Key is Component).ToList()) CopyFields((Component)from, (Component)to, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var s in copy.transform.Tree().Where(g => g.activeInHierarchy).SelectMany(Scripts).ToList())
				if (!building && !s.awoken) Wake(s);
			return map[original];
		}

		static GameObject Clone(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(parent == null ? from.name + "(Clone)" : from.name) { tag = from.tag, active = from.active };
			to.transform.parent = parent;
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (var c in from.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = to;
				to.components.Add(n);
				map[c] = n;
			}
			foreach (var child in from.transform.children) Clone(child.gameObject, to.transform, map);
			return to;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Map(f.GetValue(from), map));
				}
			}
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var inside)) return inside;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
				return b;
			}
			return value;
		}
	}
}
