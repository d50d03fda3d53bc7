// Stand-in for the Unity engine, not the engine: plain 2D physics. Bodies move by their velocity
// each fixed step; overlapping colliders get trigger or collision messages. No bounce, no push.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Each fixed step moves every body on an active object by velocity times the step, then pairs
	/// enabled colliders on different objects whose bodies differ and are not both missing, and
	/// compares the overlapping pairs with last step's touching set to send enter, stay and exit
	/// messages; Step itself never changes a velocity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	/// <summary>3D body: only its rotation, which is its transform's.</summary>
	public class Rigidbody : Component
	{
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal Rigidbody2D body
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
				return null;
			}
		}
	}

	public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
	public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Clear() => touching.Clear();

		/// <summary>Ends the object's contacts without OnTriggerExit2D.</summary>
		internal static void Forget(GameObject g) => touching.RemoveWhere(p => p.Item1.gameObject == g || p.Item2.gameObject == g);

		static bool Live(Collider2D c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;

		internal static void Step()
		{
			var scene = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
			foreach (var rb in scene.SelectMany(g => g.components.OfType<Rigidbody2D>()))
				rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * (float)Engine.FixedStep);
			var colliders = scene.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var order = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ra = a.body, rb = b.body;
					if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb || !Overlap(a, b)) continue;
					now.Add((a, b));
					order.Add((a, b));
				}
			foreach (var (a, b) in order)
			{
				if (!Live(a) || !Live(b)) continue;
				bool trigger = a.isTrigger || b.isTrigger;
				if (touching.Contains((a, b)))
				{
					if (trigger) Both(a, b, "OnTriggerStay2D");
				}
				else
				{
					touching.Add((a, b));
					if (trigger) Both(a, b, "OnTriggerEnter2D");
					else
					{
						// Solid contacts get only this enter message; Unity also sends
						// OnCollisionStay2D and OnCollisionExit2D.
						Engine.Notify(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Engine.Notify(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
			{
				touching.Remove((a, b));
				if (Live(a) && Live(b) && (a.isTrigger || b.isTrigger)) Both(a, b, "OnTriggerExit2D");
			}
		}

		static void Both(Collider2D a, Collider2D b, string message)
		{
			Engine.Notify(a.gameObject, message, b);
			Engine.Notify(b.gameObject, message, a);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 pa = a.transform.position, pb = b.transform.position;
			if (a is CircleCollider2D ca && b is CircleCollider2D cb) return (pa - pb).magnitude < ca.radius + cb.radius;
			if (a is BoxCollider2D ba && b is BoxCollider2D bb)
				return System.Math.Abs(pa.x - pb.x) < (ba.size.x + bb.size.x) / 2 && System.Math.Abs(pa.y - pb.y) < (ba.size.y + bb.size.y) / 2;
			var (box, circle, pBox, pCircle) = a is BoxCollider2D x ? (x, (CircleCollider2D)b, pa, pb) : ((BoxCollider2D)b, (CircleCollider2D)a, pb, pa);
			var nearest = new Vector2(Mathf.Clamp(pCircle.x, pBox.x - box.size.x / 2, pBox.x + box.size.x / 2),
				Mathf.Clamp(pCircle.y, pBox.y - box.size.y / 2, pBox.y + box.size.y / 2));
			return (nearest - pCircle).magnitude < circle.radius;
		}
	}
}
