// Stand-in for the physics engine: colliders are boxes of their bounds, and rays are tested against
// them. Nothing moves by force; trigger messages are sent by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public abstract class Collider : Component {
		public bool enabled = true;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds => new Bounds(transform.position, size);
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public override Bounds bounds => new Bounds(transform.position, new Vector3(2, 2, 2) * radius);
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics {
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) {
			hitInfo = Cast(start, end - start, 1, layerMask).FirstOrDefault();
			return hitInfo.collider;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) =>
			Cast(origin, direction.normalized, distance, ~0).ToArray();

		// Nearest first, as far as `length` times `direction`.
		static IEnumerable<RaycastHit> Cast(Vector3 origin, Vector3 direction, float length, int layerMask) {
			var hits = new List<(float, RaycastHit)>();
			foreach (Collider c in Engine.Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0)) {
				float t = Entry(c.bounds, origin, direction);
				if (t > 0 && t <= length) hits.Add((t, new RaycastHit { point = origin + direction * t, collider = c }));
			}
			return hits.OrderBy(h => h.Item1).Select(h => h.Item2);
		}

		// Where the ray enters the box, in lengths of `direction`; 0 or less when it misses the box
		// or starts inside it.
		static float Entry(Bounds b, Vector3 origin, Vector3 direction) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (direction[i] == 0) {
					if (origin[i] < b.min[i] || origin[i] > b.max[i]) return -1;
					continue;
				}
				float a = (b.min[i] - origin[i]) / direction[i], c = (b.max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, c));
				far = Math.Min(far, Math.Max(a, c));
			}
			return near <= far ? near : -1;
		}
	}
}
