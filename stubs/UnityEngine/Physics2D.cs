// Stand-in for the Unity engine's 2D physics: box and circle colliders with bounds from the world position and
// scale, OverlapPoint, the colliders under a point, and each frame's trigger and collision messages between
// overlapping enabled colliders on active objects (one a trigger: OnTriggerEnter2D/Stay2D/Exit2D; neither:
// OnCollisionEnter2D), to both sides. Colliders of one object or of an object and its children make one body
// and do not touch each other.
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;

		protected abstract Vector2 Extents { get; }

		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				Vector2 e = Extents;
				return new Bounds (transform.position, new Vector3 (2 * e.x * Mathf.Abs (s.x), 2 * e.y * Mathf.Abs (s.y), 0));
			}
		}

		public bool OverlapPoint (Vector2 point)
		{
			Bounds b = bounds;
			return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
		}

		/// <summary>
		/// Compares axis-aligned bounds only, so rotation and the circle's round shape are ignored;
		/// Unity tests the real, rotated shapes.
		/// </summary>
		internal bool Touches (Collider2D other)
		{
			Bounds a = bounds, b = other.bounds;
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}

		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		protected override Vector2 Extents { get { return size * 0.5f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		protected override Vector2 Extents { get { return new Vector2 (radius, radius); } }
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		static List<Collider2D> Colliders ()
		{
			var found = new List<Collider2D> ();
			foreach (GameObject go in Engine.Objects ())
				foreach (Component c in go.components)
					if (c is Collider2D col && col.Live)
						found.Add (col);
			return found;
		}

		// The colliders under the ray's point, nearest to the camera first.
		public static RaycastHit2D[] GetRayIntersectionAll (Ray ray)
		{
			var hits = new List<Collider2D> ();
			foreach (Collider2D c in Colliders ())
				if (c.OverlapPoint (ray.origin))
					hits.Add (c);
			var sorted = new List<Collider2D> (hits);
			sorted.Sort ((a, b) => a.transform.position.z != b.transform.position.z ? a.transform.position.z.CompareTo (b.transform.position.z) : hits.IndexOf (a).CompareTo (hits.IndexOf (b)));
			return sorted.ConvertAll (c => new RaycastHit2D { collider = c }).ToArray ();
		}

		static bool OneBody (Transform a, Transform b)
		{
			for (Transform t = a; t != null; t = t.parent)
				if (t == b)
					return true;
			for (Transform t = b; t != null; t = t.parent)
				if (t == a)
					return true;
			return false;
		}

		/// <summary>
		/// No Rigidbody2D is needed here and OnCollisionStay2D and OnCollisionExit2D are never
		/// sent, while Unity needs a Rigidbody2D on one side and sends all three collision
		/// messages.
		/// </summary>
		internal static void Simulate (HashSet<(Collider2D, Collider2D)> contacts)
		{
			List<Collider2D> colliders = Colliders ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (!OneBody (a.transform, b.transform) && a.Touches (b))
						now.Add ((a, b));
				}
			foreach (var pair in now) {
				if (!pair.Item1.Live || !pair.Item2.Live)
					continue;
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				if (trigger)
					Send (pair, contacts.Contains (pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
				else if (!contacts.Contains (pair))
					Send (pair, "OnCollisionEnter2D");
			}
			foreach (var pair in contacts)
				if (!now.Contains (pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
					Send (pair, "OnTriggerExit2D");
			contacts.Clear ();
			contacts.UnionWith (now);
		}

		static void Send ((Collider2D, Collider2D) pair, string message)
		{
			Deliver (pair.Item1, pair.Item2, message);
			Deliver (pair.Item2, pair.Item1, message);
		}

		static void Deliver (Collider2D to, Collider2D other, string message)
		{
			if (to.destroyed || other.destroyed)
				return;
			object argument = message == "OnCollisionEnter2D" ? new Collision2D { collider = other } : (object)other;
			foreach (Component c in to.gameObject.components.ToArray ())
				if (c is MonoBehaviour mb && !mb.destroyed)
					Engine.Call (mb, message, argument);
		}
	}
}
