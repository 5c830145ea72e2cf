// Stand-in for the engine's value types and Mathf, with the members src/ calls.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		/// <summary>
		/// Any index but 0 and 1 gives z here; Unity throws for an index past 2.
		/// </summary>
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
		float Length => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		/// <summary>
		/// Only a zero length stays as it is; Unity returns zero for any length below 1e-5.
		/// </summary>
		public Vector3 normalized => Length > 0 ? this * (1 / Length) : this;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).Length;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Quaternion {
		public static Quaternion identity => default;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black => new Color(0, 0, 0, 1);
		public static Color clear => new Color(0, 0, 0, 0);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		internal Vector3 min => center - size * 0.5f;
		internal Vector3 max => center + size * 0.5f;

		// Boxes that only touch do not overlap.
		internal bool Intersects(Bounds other) {
			// Unity's Bounds.Intersects counts boxes that only touch as overlapping.
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(center[i] - other.center[i]) * 2 >= size[i] + other.size[i]) return false;
			}
			return true;
		}
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static int RoundToInt(float f) => (int)Math.Round(f);

		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}
}
