// Stand-in for the renderer, the speaker and the particle systems: nothing is shown or played. What
// GUI and Gizmos draw is recorded in Engine.Drawn for the frame, and the clip an AudioSource plays
// in AudioSource.LastPlayed, where a run reads them back.

namespace UnityEngine {
	public class Camera : Component {
		public static Camera main => (Camera)Object.FindObjectOfType(typeof(Camera));

		// Orthographic, one unit a pixel, the middle of the screen at the camera's position.
		public Vector3 ScreenToWorldPoint(Vector3 position) =>
			transform.position + new Vector3(position.x - Screen.width / 2, position.y - Screen.height / 2, position.z);
	}

	// A and B: a line's two ends; a cube's centre and size; a sphere's centre and radius (in each
	// part); a texture's corner and size on the screen.
	public record Drawing(string Shape, Vector3 A, Vector3 B, Color Color, Texture Texture = null);

	public static class Gizmos {
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to) => Engine.Drawn.Add(new Drawing("Line", from, to, color));
		public static void DrawWireCube(Vector3 center, Vector3 size) => Engine.Drawn.Add(new Drawing("WireCube", center, size, color));

		public static void DrawWireSphere(Vector3 center, float radius) =>
			Engine.Drawn.Add(new Drawing("WireSphere", center, new Vector3(radius, radius, radius), color));
	}

	public static class GUI {
		public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add(new Drawing("Texture",
			new Vector3(position.x, position.y, 0), new Vector3(position.width, position.height, 0), ((Texture2D)image).GetPixel(0, 0), image));
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		readonly int _width, _height;
		readonly Color[] _pixels;

		public Texture2D(int width, int height) {
			_width = width;
			_height = height;
			_pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => _pixels[Index(x, y)] = color;
		public Color GetPixel(int x, int y) => _pixels[Index(x, y)];
		public void Apply() { }

		// Coordinates wrap, as in the engine's repeat mode.
		int Index(int x, int y) => (y % _height + _height) % _height * _width + (x % _width + _width) % _width;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public static string LastPlayed;
		public AudioClip clip;

		public void Play() => LastPlayed = clip?.name;
	}

	public class ParticleEmitter : Component {
		public bool emit;
		public float minEmission, maxEmission;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}
}
