// Stand-in for Unity's physics: Collider, BoxCollider, Rigidbody, Collision, RaycastHit and Physics.Raycast.
// There is no simulation: Raycast finds the nearest enabled BoxCollider of an active object, as a world-axis-aligned box,
// and the engine's contact pass sends the trigger and collision messages when such boxes begin or cease to overlap.
using System;
using System.Collections.Generic;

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

	// The contact pass builds one around the other collider: new Collision(collider).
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
				float[] center, half;
				Box(box, out center, out half);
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

		// A box as the world sees it: its center and half sizes, scaled by the object, along the world axes.
		static void Box (BoxCollider box, out float[] center, out float[] half) {
			Vector3 c = box.transform.TransformPoint(box.center);
			Vector3 s = box.transform.lossyScale;
			center = new float[] { c.x, c.y, c.z };
			half = new float[] { Math.Abs(box.size.x * s.x) / 2f, Math.Abs(box.size.y * s.y) / 2f, Math.Abs(box.size.z * s.z) / 2f };
		}

		static bool Overlap (float[] ca, float[] ha, float[] cb, float[] hb) {
			for(int i = 0; i < 3; i++)
				if(Math.Abs(ca[i] - cb[i]) >= ha[i] + hb[i]) return false;
			return true;
		}

		// The pairs that overlapped at the last contact pass, each with whether it began as a trigger pair.
		internal static Dictionary<KeyValuePair<Collider, Collider>, bool> touching = new Dictionary<KeyValuePair<Collider, Collider>, bool>();

		// The contact pass, once a frame: enabled boxes of active objects, one of the two with a Rigidbody, that begin to overlap
		// get OnTriggerEnter (if either is a trigger) or OnCollisionEnter, both of them; a trigger pair that comes apart gets
		// OnTriggerExit. A pair whose collider is turned off, hidden or destroyed just ends, as in Unity.
		internal static void Contacts () {
			BoxCollider[] boxes = Array.FindAll(Object.FindObjectsOfType<BoxCollider>(), box => box.enabled);
			float[][] centers = new float[boxes.Length][], halves = new float[boxes.Length][];
			bool[] bodies = new bool[boxes.Length];
			for(int i = 0; i < boxes.Length; i++) {
				Box(boxes[i], out centers[i], out halves[i]);
				bodies[i] = boxes[i].GetComponent<Rigidbody>() != null;
			}
			Dictionary<KeyValuePair<Collider, Collider>, bool> now = new Dictionary<KeyValuePair<Collider, Collider>, bool>();
			List<KeyValuePair<Collider, Collider>> begun = new List<KeyValuePair<Collider, Collider>>(), ended = new List<KeyValuePair<Collider, Collider>>();
			for(int i = 0; i < boxes.Length; i++)
				for(int j = i + 1; j < boxes.Length; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if(a.gameObject == b.gameObject || !(bodies[i] || bodies[j]) || !Overlap(centers[i], halves[i], centers[j], halves[j])) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					bool trigger;
					if(!touching.TryGetValue(pair, out trigger)) { trigger = a.isTrigger || b.isTrigger; begun.Add(pair); }
					now[pair] = trigger;
				}
			foreach(KeyValuePair<KeyValuePair<Collider, Collider>, bool> was in touching)
				if(was.Value && !now.ContainsKey(was.Key) && Counts(was.Key.Key) && Counts(was.Key.Value)) ended.Add(was.Key);
			touching = now;
			foreach(KeyValuePair<Collider, Collider> pair in begun) {
				if(now[pair]) {
					pair.Key.gameObject.SendMessage("OnTriggerEnter", pair.Value);
					pair.Value.gameObject.SendMessage("OnTriggerEnter", pair.Key);
				} else {
					pair.Key.gameObject.SendMessage("OnCollisionEnter", new Collision(pair.Value));
					pair.Value.gameObject.SendMessage("OnCollisionEnter", new Collision(pair.Key));
				}
			}
			foreach(KeyValuePair<Collider, Collider> pair in ended) {
				pair.Key.gameObject.SendMessage("OnTriggerExit", pair.Value);
				pair.Value.gameObject.SendMessage("OnTriggerExit", pair.Key);
			}
		}

		static bool Counts (Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }
	}
}
