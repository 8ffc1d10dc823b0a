// Stand-in for Unity's 2D physics: bodies move by their velocity each fixed step; there is no gravity and no
// collision response (the host reports contacts with SendMessage), and Physics2D only answers overlaps.
using System;

namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

	public struct LayerMask {
		public int value;

		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;

		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			velocity = velocity + force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
		}

		public void MovePosition (Vector2 position) {
			transform.position = new Vector3(position.x, position.y, transform.position.z);
		}

		internal void Step () {
			if (isKinematic) return;
			Vector3 p = transform.position + (Vector3)(velocity * Time.fixedDeltaTime);
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) p.x = transform.position.x;
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) p.y = transform.position.y;
			transform.position = p;
		}
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;

		internal abstract bool Overlaps (Vector2 point, float radius);
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		internal override bool Overlaps (Vector2 point, float radius) {
			float dx = Math.Max(Math.Abs(point.x - transform.position.x) - size.x / 2, 0);
			float dy = Math.Max(Math.Abs(point.y - transform.position.y) - size.y / 2, 0);
			return dx * dx + dy * dy <= radius * radius;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override bool Overlaps (Vector2 point, float r) {
			return Vector2.Distance(point, transform.position) <= r + radius;
		}
	}

	public struct ContactPoint2D {
		public Vector2 point;
	}

	public class Collision2D {
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		// The object of the body the collider is attached to (its own or a parent's), else the collider's own.
		public GameObject gameObject {
			get {
				Rigidbody2D body = collider.GetComponentInParent<Rigidbody2D>();
				return body != null ? body.gameObject : collider.gameObject;
			}
		}

		// What the physics engine would report: the other collider and the contact point.
		public Collision2D (Collider2D collider, Vector2 point) {
			this.collider = collider;
			contacts = new[] { new ContactPoint2D { point = point } };
		}
	}

	public static class Physics2D {
		public static int OverlapCircleNonAlloc (Vector2 point, float radius, Collider2D[] results, int layerMask) {
			int n = 0;
			foreach (GameObject o in Engine.objects) {
				if (!o.activeInHierarchy || ((1 << o.layer) & layerMask) == 0) continue;
				foreach (Component c in o.components)
					if (c is Collider2D && ((Collider2D)c).enabled && ((Collider2D)c).Overlaps(point, radius) && n < results.Length) results[n++] = (Collider2D)c;
			}
			return n;
		}
	}
}
