// Stand-in for Unity's Time, Input, PlayerPrefs, Application and SceneManager, kept by the host (Engine.cs).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime, unscaledDeltaTime, time, realtimeSinceStartup;

		internal static void Advance (float dt) {
			unscaledDeltaTime = dt;
			// Unity caps deltaTime at Time.maximumDeltaTime, but here any frame length passes
			// through unclamped.
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}

		internal static void Reset () {
			timeScale = 1f;
			deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
		}
	}

	public enum KeyCode { A, P, Space, Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) { return Engine.IsHeld(key.ToString()); }
		public static bool GetKeyDown (KeyCode key) { return Engine.IsDown(key.ToString()); }
		public static bool GetMouseButton (int button) { return Engine.IsHeld("Mouse" + button); }
		public static bool GetMouseButtonDown (int button) { return Engine.IsDown("Mouse" + button); }

		public static float GetAxis (string axisName) {
			float value;
			// An axis that was never set gives 0 here, where Unity throws an ArgumentException.
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	// Kept in memory for the run; the host clears them with DeleteAll.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) { return Get(key, 0); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, ""); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
		public static void DeleteAll () { values.Clear(); }

		static T Get<T> (string key, T defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		/// <summary>
		/// Always LinuxPlayer, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }

		public static void LoadLevel (string name) { Engine.RequestLoad(name); }

		public static void Quit () {
			Debug.Log("Application.Quit");
			Engine.Quitted = true;
		}

		// No renderer here: the screenshot is a blank placeholder PNG (1 x 1, white) under that name.
		public static void CaptureScreenshot (string filename, int superSize) {
			// superSize is ignored; Unity multiplies the capture resolution by it.
			File.WriteAllBytes(filename, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () {
			Scene scene = new Scene();
			scene.name = Engine.sceneName;
			scene.buildIndex = Engine.BuildIndex(Engine.sceneName);
			return scene;
		}

		public static void LoadScene (string sceneName) { Engine.RequestLoad(sceneName); }
		public static void LoadScene (int sceneBuildIndex) { Engine.RequestLoad(Engine.SceneAt(sceneBuildIndex)); }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return Engine.RequestLoad(sceneName); }
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) { return Engine.RequestLoad(Engine.SceneAt(sceneBuildIndex)); }
	}
}
