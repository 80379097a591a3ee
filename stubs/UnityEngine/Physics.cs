// Stand-in for Unity's physics: box colliders on world axes, rays, rigidbodies that move by their
// velocity and navmesh agents that walk straight; the Engine host steps them each frame.
namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Boxes stay on the world axes and ignore the transform's rotation and scale, unlike
		/// Unity, whose colliders turn and scale with their object; every collider, CapsuleCollider
		/// included, is such a box of the given size.
		/// </summary>
		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			Vector3 reach = (size + other.size) / 2;
			return System.Math.Abs (d.x) < reach.x && System.Math.Abs (d.y) < reach.y && System.Math.Abs (d.z) < reach.z;
		}

		// Distance along the ray to this box, or -1 when the ray misses it or starts inside it.
		internal float Cross (Ray ray) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 centre = transform.position;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { centre.x - size.x / 2, centre.y - size.y / 2, centre.z - size.z / 2 };
			float[] max = { centre.x + size.x / 2, centre.y + size.y / 2, centre.z + size.z / 2 };
			for (int i = 0; i < 3; i++) {
				if (d [i] == 0) {
					if (o [i] < min [i] || o [i] > max [i]) {
						return -1;
					}
				} else {
					float t1 = (min [i] - o [i]) / d [i], t2 = (max [i] - o [i]) / d [i];
					near = System.Math.Max (near, System.Math.Min (t1, t2));
					far = System.Math.Min (far, System.Math.Max (t1, t2));
				}
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}

	public class CapsuleCollider : Collider { }

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>
		/// A fixed 0.02 stands for the physics step, and there is no mass, so a force of 10 adds
		/// 0.2 to the velocity; Unity scales the change by the rigidbody's mass and the fixed time
		/// step.
		/// </summary>
		public void AddForce (Vector3 force) { velocity += force * 0.02f; }
	}

	// Walks straight to its destination and stops just within stoppingDistance.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance;
		internal Vector3? destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}

		internal void Walk () {
			float left = Vector3.Distance (transform.position, destination.Value) - stoppingDistance;
			if (left > 0) {
				transform.position = Vector3.MoveTowards (transform.position, destination.Value, System.Math.Min (left + 1e-4f, speed * Time.deltaTime));
			}
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			Ray ray = new Ray (origin, direction);
			hitInfo = new RaycastHit ();
			foreach (Collider c in Engine.Live<Collider> ()) {
				float distance = c.Cross (ray);
				if (c.enabled && distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance)) {
					hitInfo.collider = c;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
