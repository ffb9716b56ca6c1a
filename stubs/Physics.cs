// Stand-in of the Unity 4 engine (not the engine): colliders as boxes, a CharacterController
// that moves its transform over a floor the host gives, rigidbodies moved by their velocity, and
// ray and sphere queries against the active colliders' bounds. Trigger contacts are not computed:
// the host delivers them as the engine would, with SendMessage("OnTriggerEnter", collider).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public static class Physics
	{
		public static Vector3 gravity { get; set; }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (Collider c in Colliders())
			{
				if (c.Intersect(ray, out float d) && d <= best)
				{
					best = d;
					hit = true;
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
				}
			}
			return hit;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => c.Distance(position) <= radius).ToArray();
		}

		static IEnumerable<Collider> Colliders()
		{
			return Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);
		}

		/// <summary>Moves each active, non-kinematic rigidbody by its velocity, under gravity.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (body.isKinematic || body.destroyed) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				body.transform.position += body.velocity * dt;
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider?.transform; } }
		public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
	}

	/// <summary>A box collider: center and size in local space, scaled by the transform.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal virtual Vector3 Extent()
		{
			Vector3 s = transform.lossyScale;
			return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
		}

		Vector3 Min() { return transform.TransformPoint(center) - Extent(); }
		Vector3 Max() { return transform.TransformPoint(center) + Extent(); }

		internal float Distance(Vector3 p)
		{
			Vector3 min = Min(), max = Max();
			var closest = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
			return Vector3.Distance(p, closest);
		}

		internal bool Intersect(Ray ray, out float distance)
		{
			Vector3 min = Min(), max = Max();
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		/// <summary>The host's floor: the lowest height the controller can move to. Without one,
		/// isGrounded is what the host sets in grounded.</summary>
		public float? floor;
		public bool grounded;
		Vector3 lastVelocity;

		public bool isGrounded { get { return floor.HasValue ? transform.position.y <= floor.Value + 1e-4f : grounded; } }
		public Vector3 velocity { get { return lastVelocity; } }

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 end = start + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (floor.HasValue && end.y <= floor.Value) { end.y = floor.Value; flags = CollisionFlags.Below; }
			transform.position = end;
			lastVelocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
			return flags;
		}

		internal override Vector3 Extent()
		{
			Vector3 s = transform.lossyScale;
			return new Vector3(radius * Math.Abs(s.x), height / 2 * Math.Abs(s.y), radius * Math.Abs(s.z));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;

		/// <summary>Pushes the body away from the explosion, weaker with distance, as a force over one step.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 offset = transform.position - from;
			float dist = Vector3.Distance(transform.position, explosionPosition);
			if (explosionRadius > 0 && dist > explosionRadius) return;
			float strength = explosionRadius > 0 ? explosionForce * (1 - dist / explosionRadius) : explosionForce;
			velocity += offset.normalized * (strength * Host.frameTime / mass);
		}
	}

	public class ControllerColliderHit
	{
		public ControllerColliderHit(Collider collider, Vector3 moveDirection) { this.collider = collider; this.moveDirection = moveDirection; }
		public Collider collider { get; private set; }
		public Vector3 moveDirection { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
