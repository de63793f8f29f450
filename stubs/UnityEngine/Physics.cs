// Stand-in for the Unity engine (not Unity's code): plain 2D physics with boxes and gravity, no rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum RigidbodyConstraints2D { None }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float angularVelocity;
		public RigidbodyConstraints2D constraints;

		// Mass 1: the force of one fixed step.
		public void AddForce (Vector2 force) {
			velocity += force * Physics2D.step;
		}

		public void AddTorque (float torque) {
			angularVelocity += torque * Physics2D.step;
		}
	}

	// A box centred on its object, as large as the object's localScale.
	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public static class LayerMask {
		// Stand-in only: Unity's built-in layers; the host adds its own.
		public static Dictionary<string, int> names = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };

		public static int NameToLayer (string layerName) => names.TryGetValue(layerName, out int layer) ? layer : -1;
	}

	public static class Physics2D {
		internal const float step = 0.02f;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		// True when a point of the segment lies in the box of a collider on a layer of the mask.
		public static bool Linecast (Vector2 start, Vector2 end, int layerMask) {
			foreach (Collider2D c in Engine.All<Collider2D>()) {
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				Vector3 p = c.transform.position, h = Half(c);
				float[] from = { start.x, start.y }, along = { end.x - start.x, end.y - start.y }, low = { p.x - h.x, p.y - h.y }, high = { p.x + h.x, p.y + h.y };
				float t0 = 0, t1 = 1;
				for (int i = 0; i < 2; i++) {
					if (along[i] == 0) {
						if (from[i] < low[i] || from[i] > high[i]) t0 = 2;
						continue;
					}
					float u = (low[i] - from[i]) / along[i], v = (high[i] - from[i]) / along[i];
					t0 = Math.Max(t0, Math.Min(u, v));
					t1 = Math.Min(t1, Math.Max(u, v));
				}
				if (t0 <= t1) return true;
			}
			return false;
		}

		internal static void Step () {
			Rigidbody2D[] bodies = Engine.All<Rigidbody2D>();
			foreach (Rigidbody2D b in bodies) {
				b.velocity.y -= 9.81f * b.gravityScale * step;
				b.transform.position += (Vector3)(b.velocity * step);
			}
			Collider2D[] all = Engine.All<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++) for (int j = i + 1; j < all.Length; j++) {
				Collider2D a = all[i], b = all[j];
				if (a.transform.root == b.transform.root || !Overlap(a, b, out _)) continue;
				now.Add((a, b));
				bool stay = contacts.Contains((a, b)) || contacts.Contains((b, a));
				if (a.isTrigger || b.isTrigger) {
					if (stay) continue;
					a.gameObject.SendMessage("OnTriggerEnter2D", b);
					b.gameObject.SendMessage("OnTriggerEnter2D", a);
				} else {
					string message = stay ? "OnCollisionStay2D" : "OnCollisionEnter2D";
					a.gameObject.SendMessage(message, new Collision2D { gameObject = b.gameObject });
					b.gameObject.SendMessage(message, new Collision2D { gameObject = a.gameObject });
				}
			}
			contacts = now;
			// A body stands on, or stops at, the solid colliders of objects with no body.
			Collider2D[] solid = all.Where(c => !c.isTrigger && c.transform.root.GetComponentsInChildren<Rigidbody2D>().Length == 0).ToArray();
			foreach (Rigidbody2D b in bodies) foreach (Collider2D own in b.GetComponents<Collider2D>()) {
				if (own.isTrigger) continue;
				foreach (Collider2D other in solid) {
					if (!Overlap(own, other, out Vector2 push)) continue;
					b.transform.position += (Vector3)push;
					if (push.x != 0) b.velocity.x = 0;
					else b.velocity.y = 0;
				}
			}
		}

		// The boxes overlap; push moves a out along the axis of least overlap.
		static bool Overlap (Collider2D a, Collider2D b, out Vector2 push) {
			Vector3 d = a.transform.position - b.transform.position, reach = Half(a) + Half(b);
			float x = reach.x - Math.Abs(d.x), y = reach.y - Math.Abs(d.y);
			push = x < y ? new Vector2(Mathf.Sign(d.x) * x, 0) : new Vector2(0, Mathf.Sign(d.y) * y);
			return x > 0 && y > 0;
		}

		static Vector3 Half (Collider2D c) {
			Vector3 s = c.transform.localScale;
			return new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, 0);
		}
	}
}
