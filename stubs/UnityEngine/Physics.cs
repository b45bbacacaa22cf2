// Stand-in for Unity's physics: Collider, BoxCollider, Rigidbody, Collision, RaycastHit and Physics.Raycast.
// There is no simulation: Raycast finds the nearest enabled BoxCollider of an active object, as a world-axis-aligned box;
// the host delivers trigger and collision messages itself.
using System;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	// The host builds one around the collider that was hit: new Collision(collider).
	public class Collision {
		public Collider collider;

		public Collision (Collider collider) { this.collider = collider; }

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(origin, direction, out hitInfo, Mathf.Infinity);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			if(length == 0f) return false;
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { direction.x / length, direction.y / length, direction.z / length };
			bool found = false;
			float best = maxDistance;
			foreach(BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
				if(!box.enabled) continue;
				Vector3 c = box.transform.TransformPoint(box.center);
				Vector3 s = box.transform.lossyScale;
				float[] center = { c.x, c.y, c.z };
				float[] half = { Math.Abs(box.size.x * s.x) / 2f, Math.Abs(box.size.y * s.y) / 2f, Math.Abs(box.size.z * s.z) / 2f };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool miss = false;
				// Slab test, one axis at a time; as in Unity, a ray that starts inside a box does not hit it.
				for(int i = 0; i < 3 && !miss; i++) {
					float min = center[i] - half[i], max = center[i] + half[i];
					if(d[i] == 0f) {
						if(o[i] < min || o[i] > max) miss = true;
						continue;
					}
					float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					if(near > far) miss = true;
				}
				if(miss || near < 0f || near > best || (found && near == best)) continue;
				found = true;
				best = near;
				hitInfo.collider = box;
				hitInfo.point = new Vector3(o[0] + d[0] * near, o[1] + d[1] * near, o[2] + d[2] * near);
			}
			return found;
		}
	}
}
