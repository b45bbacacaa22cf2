// Stand-in for the Unity player: the host's part. It holds the build list and a builder per scene (the objects a scene
// file would hold, made in code), runs frames (Awake, Start, Update, coroutines, tweens, contacts, destruction, scene loads),
// takes the frame's input and resets everything for a fresh run. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<string> buildList = new List<string>();
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), pressed = new HashSet<string>(), tapped = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		static string pendingScene;
		static AsyncOperation pendingOperation;
		internal static bool building;
		internal static int frame;
		internal static string sceneName = "";

		// Scene names loaded so far, in order; Application.Quit() sets Quitted.
		public static List<string> Loaded = new List<string>();
		public static bool Quitted;

		public static void Reset () {
			objects.Clear(); coroutines.Clear(); doomed.Clear(); builders.Clear(); buildList.Clear();
			held.Clear(); down.Clear(); pressed.Clear(); tapped.Clear(); axes.Clear(); Loaded.Clear();
			pendingScene = null; pendingOperation = null; building = false; Quitted = false; frame = 0; sceneName = "";
			Time.Reset();
			PlayerPrefs.DeleteAll();
			RenderSettings.ResetAll();
			UnityEngine.UI.Graphic.ResetAll();
			LightmapSettings.lightmaps = new LightmapData[0];
			DG.Tweening.DOTween.Clear();
			Physics.touching.Clear();
			Random.InitState(1);
		}

		// The build list: scene names by build index.
		public static void Build (params string[] sceneNames) { buildList.AddRange(sceneNames); }
		public static void Scene (string name, Action builder) { builders[name] = builder; }

		// Loads a scene now: the old scene's objects go, the builder makes the new ones, then they wake.
		public static void Load (string name) {
			foreach(GameObject go in objects.ToArray())
				if(go.transform.parent == null && !go.kept && !go.asset) Engine.Destroy(go, 0f);
			Sweep();
			sceneName = name;
			Loaded.Add(name);
			Action builder;
			if(builders.TryGetValue(name, out builder)) {
				building = true;
				try { builder(); } finally { building = false; }
			}
			foreach(GameObject go in objects.ToArray()) Wake(go);
		}

		public static void Load (string name, Action builder) { Scene(name, builder); Load(name); }

		// Marks a GameObject as an asset (a prefab): outside the scene until instantiated.
		public static GameObject Prefab (GameObject go) { go.asset = true; return go; }

		public static int BuildIndex (string name) { return buildList.IndexOf(name); }

		public static string SceneAt (int index) { return index >= 0 && index < buildList.Count ? buildList[index] : null; }

		// Input for the next frame: a press lasts one frame, a hold until released. Names are KeyCode names,
		// "Mouse0".."Mouse2", and the controller's "App" and "Click".
		public static void Press (string button) { tapped.Add(button); pressed.Add(button); }
		public static void Press (KeyCode key) { Press(key.ToString()); }
		public static void Hold (string button, bool hold) {
			if(hold) { if(!held.Contains(button)) pressed.Add(button); held.Add(button); }
			else held.Remove(button);
		}
		public static void Hold (KeyCode key, bool hold) { Hold(key.ToString(), hold); }
		public static void Axis (string name, float value) { axes[name] = value; }

		internal static bool IsHeld (string button) { return held.Contains(button) || down.Contains(button); }
		internal static bool IsDown (string button) { return down.Contains(button); }

		// One frame of dt seconds of real time.
		public static void Step (float dt) {
			frame++;
			Time.Advance(dt);
			down = pressed; pressed = new HashSet<string>();
			foreach(GameObject go in objects.ToArray()) Wake(go);
			foreach(MonoBehaviour mb in Live())
				if(!mb.started && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Begin(mb); }
			foreach(MonoBehaviour mb in Live())
				if(mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) mb.Call("Update", null);
			foreach(Coroutine co in coroutines.ToArray()) Resume(co);
			coroutines.RemoveAll(co => co.done);
			DG.Tweening.DOTween.Step();
			AudioSource.StepAll(dt);
			UnityEngine.UI.Graphic.StepAll(Time.deltaTime, dt);
			Physics.Contacts();
			Sweep();
			foreach(string button in tapped) held.Remove(button);
			tapped.Clear();
			if(pendingScene != null) {
				string name = pendingScene;
				AsyncOperation operation = pendingOperation;
				pendingScene = null; pendingOperation = null;
				Load(name);
				if(operation != null) operation.isDone = true;
			}
		}

		// Frames of dt for a span of seconds (real time); stops early once the game quits.
		public static void Run (float seconds, float dt = 1f / 30f) {
			for(float t = 0f; t < seconds - 1e-4f && !Quitted; t += dt) Step(dt);
		}

		static void Begin (MonoBehaviour mb) {
			object result = mb.Call("Start", null);
			if(result is IEnumerator) StartCoroutine(mb, (IEnumerator)result, null);
		}

		static List<MonoBehaviour> Live () {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray())
				if(go.activeInHierarchy && !InAsset(go))
					foreach(Component c in go.components.ToArray())
						if(c is MonoBehaviour && ((MonoBehaviour)c).awoken) live.Add((MonoBehaviour)c);
			return live;
		}

		internal static void Add (GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Scene () {
			foreach(GameObject go in objects.ToArray())
				if(!go.destroyed && !InAsset(go)) yield return go;
		}

		// A prefab or a child of one.
		static bool InAsset (GameObject go) { return go.transform.root.gameObject.asset; }

		// Awake (then OnEnable) for the components of an active object that have not had it, children too.
		internal static void Wake (GameObject go) {
			if(!go.activeInHierarchy || InAsset(go)) return;
			foreach(Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if(mb == null || mb.awoken || mb.destroyed) continue;
				mb.awoken = true;
				mb.Call("Awake", null);
				if(mb.enabled) mb.Call("OnEnable", null);
			}
			foreach(Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		// Coroutines: run at once up to the first yield, then resumed each frame after Update.
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string methodName) {
			Coroutine co = new Coroutine();
			co.owner = owner; co.methodName = methodName;
			if(routine == null) { co.done = true; return co; }
			co.routines.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Resume (Coroutine co) {
			if(co.done) return;
			if(co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
			if(co.yieldFrame == frame) return;
			object wait = co.waitingFor;
			if(wait is WaitForSeconds && Time.time < co.resumeAt) return;
			if(wait is Coroutine && !((Coroutine)wait).done) return;
			if(wait is CustomYieldInstruction && ((CustomYieldInstruction)wait).keepWaiting) return;
			if(wait is AsyncOperation && !((AsyncOperation)wait).isDone) return;
			Advance(co);
		}

		static void Advance (Coroutine co) {
			while(co.routines.Count > 0) {
				IEnumerator routine = co.routines.Peek();
				if(!routine.MoveNext()) { co.routines.Pop(); continue; }
				if(co.done) return;
				object wait = routine.Current;
				if(wait is IEnumerator && !(wait is CustomYieldInstruction)) { co.routines.Push((IEnumerator)wait); continue; }
				co.waitingFor = wait;
				co.yieldFrame = frame;
				if(wait is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
				return;
			}
			co.done = true;
			// A coroutine waiting on this one goes on at once, in the same frame, as in Unity.
			foreach(Coroutine waiting in coroutines.ToArray())
				if(waiting.waitingFor == co) Resume(waiting);
		}

		internal static void StopCoroutines (MonoBehaviour owner, string methodName) {
			foreach(Coroutine co in coroutines)
				if(co.owner == owner && co.methodName == methodName) co.done = true;
		}

		internal static void StopInactiveCoroutines () {
			foreach(Coroutine co in coroutines)
				if(!co.owner.gameObject.activeInHierarchy) co.done = true;
		}

		// Destruction happens at the end of the frame (or after t seconds).
		internal static void Destroy (Object obj, float t) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void Kill (Object obj) {
			doomed.RemoveAll(d => d.Key == (object)obj);
			if(obj.destroyed) return;
			GameObject go = obj as GameObject;
			if(go == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			go.transform.Detach();
			MarkDestroyed(go);
		}

		static void MarkDestroyed (GameObject go) {
			go.destroyed = true;
			foreach(Component c in go.components) c.destroyed = true;
			foreach(Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		static void Sweep () {
			foreach(KeyValuePair<Object, float> d in doomed.ToArray())
				if(d.Value <= Time.time) Kill(d.Key);
			objects.RemoveAll(go => go.destroyed);
			coroutines.RemoveAll(co => co.done || co.owner.destroyed);
		}

		// Instantiate: an active copy of the hierarchy; references inside the original point to the copies.
		internal static GameObject Copy (GameObject source, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach(Object o in map.Values)
				if(o is Component && !(o is Transform)) Remap(o, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.name = source.name + "(Clone)";
			if(!building) Wake(copy);
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name, true);
			map[source] = copy;
			copy.tag = source.tag;
			copy.active = source.active;
			foreach(Component c in source.components) {
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = copy;
				if(cc is MonoBehaviour) { ((MonoBehaviour)cc).awoken = false; ((MonoBehaviour)cc).started = false; }
				if(cc is Transform) {
					copy.transform = (Transform)cc;
					copy.transform.children = new List<Transform>();
					copy.transform.Detach();
					copy.transform.Attach(parent);
				}
				copy.components.Add(cc);
				map[c] = cc;
			}
			objects.Add(copy);
			foreach(Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap (Object o, Dictionary<Object, Object> map) {
			for(Type type = o.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
				foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(o);
					if(value is Material) field.SetValue(o, new Material((Material)value));
					else if(value is Object && map.ContainsKey((Object)value)) field.SetValue(o, map[(Object)value]);
					else if(value is Array && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType())) {
						Array copy = (Array)((Array)value).Clone();
						for(int i = 0; i < copy.Length; i++) {
							Object item = copy.GetValue(i) as Object;
							if(!ReferenceEquals(item, null) && map.ContainsKey(item)) copy.SetValue(map[item], i);
						}
						field.SetValue(o, copy);
					}
				}
		}

		// A scene load asked for by the game's code happens at the end of the frame; an unknown scene is refused.
		internal static AsyncOperation RequestLoad (string name) {
			AsyncOperation operation = new AsyncOperation();
			if(name == null || (!buildList.Contains(name) && !builders.ContainsKey(name))) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return operation;
			}
			pendingScene = name;
			pendingOperation = operation;
			return operation;
		}
	}
}
