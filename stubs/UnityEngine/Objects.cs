// Stand-in for the Unity engine, not the engine: objects, components, transforms and scripts,
// with the lifetime rules that the game's scripts rely on (see shared/DESIGN.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model: == treats a destroyed object as null, each GameObject
	/// registers with Engine and holds its Transform as its first component, Transform keeps the
	/// parent and child lists that Tree walks depth first for lookups and messages, and
	/// MonoBehaviour hands coroutines and timed calls to Engine.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public class Object
	{
		public string name;
		internal bool destroyed;
		static bool Gone(Object o) => o is null || o.destroyed;

		/// <summary>A destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Reference equality only, so a destroyed object's Equals(null) is false here, though
		/// Unity's Equals treats it as null just as == does.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Instantiate(original, position, rotation);
		/// <summary>Takes effect at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object target) =>
			Engine.kept.Add(target is Component c ? c.gameObject : (GameObject)target);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool inScene = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool CompareTag(string t) => tag == t;

		public void SetActive(bool value)
		{
			if (value == active) return;
			var before = transform.Tree().Where(g => g.activeInHierarchy).ToList();
			active = value;
			if (!inScene || Engine.building) return;
			if (value)
			{
				foreach (var g in transform.Tree().Where(g => g.activeInHierarchy))
					Engine.Wake(g);
			}
			else
			{
				foreach (var g in before) Engine.Sleep(g);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			// Only attaches the component; Unity would also run Awake and OnEnable here for a
			// script on an active object.
			var c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>This object first, then its active children, depth first.</summary>
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() where T : Component =>
			transform.Tree(true).SelectMany(g => g.components.OfType<T>()).ToArray();

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

		public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Engine.Send(new[] { this }, method, options);

		public void SendMessageUpwards(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var chain = new List<GameObject>();
			for (var t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			Engine.Send(chain, method, options);
		}

		public void BroadcastMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			Engine.Send(transform.Tree(true), method, options);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string t) => gameObject.CompareTag(t);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(method, options);
		public void SendMessageUpwards(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessageUpwards(method, options);
		public void BroadcastMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.BroadcastMessage(method, options);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			// Keeps the local pose, so the world pose follows the new parent; Unity's parent
			// setter keeps the world pose instead.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.Inverse * value;
		}

		public Vector3 up => rotation * Vector3.up;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

		/// <summary>Its object and every object below it, depth first; with onlyActive, inactive children are left out.</summary>
		internal IEnumerable<GameObject> Tree(bool onlyActive = false)
		{
			yield return gameObject;
			foreach (var c in children.ToList())
				if (!onlyActive || c.gameObject.activeSelf)
					foreach (var g in c.Tree(onlyActive)) yield return g;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName) =>
			Engine.StartCoroutine(this, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));

		public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Call(this, methodName, Engine.now + time, 0));

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Call(this, methodName, Engine.now + time, repeatRate));

		public void CancelInvoke() => Engine.invokes.RemoveAll(c => c.owner == this);
	}
}
