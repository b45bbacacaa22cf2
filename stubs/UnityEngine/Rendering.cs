// Stand-in for Unity's rendering components and settings: Material, Renderer, MeshRenderer, TrailRenderer, Camera,
// RenderSettings, ParticleSystem, TextMesh, Animator, LightmapSettings, LightmapData, Texture, Texture2D, Resources, Cursor.
// Nothing is drawn here: they only keep the values the game's scripts set and read.
using System.Collections.Generic;

namespace UnityEngine {

	public class Material : Object {
		public Color color = Color.white;

		public Material () {}
		public Material (Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material mat;

		public Material material {
			get { if(ReferenceEquals(mat, null)) mat = new Material(); return mat; }
			set { mat = value; }
		}
	}

	public class MeshRenderer : Renderer {}

	public class TrailRenderer : Renderer {
		public float endWidth = 1f;
	}

	public class Camera : Behaviour {
		public Color backgroundColor = Color.black;
		public float farClipPlane = 1000f;
	}

	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor;
		public static float fogStartDistance, fogEndDistance;

		static RenderSettings () { ResetAll(); }

		// The host's part: back to a new scene's defaults.
		internal static void ResetAll () {
			fog = false;
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			fogStartDistance = 0f;
			fogEndDistance = 300f;
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate = 10f;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool value; return bools.TryGetValue(name, out value) && value; }
	}

	public class Texture : Object {}

	public class Texture2D : Texture {}

	public class LightmapData {
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings {
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public static class Resources {
		// The art is not here: every path gives a blank texture named after it.
		public static Object Load (string path) {
			Texture2D texture = new Texture2D();
			texture.name = path;
			return texture;
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}
}
