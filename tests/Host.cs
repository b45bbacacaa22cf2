using System;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The host's part for the tests: a fresh engine for each test, and short ways to build the objects a scene holds.
// Scenes are built inside Engine.Load(name, builder), so that every object exists before any of them wakes.
// The game's requests go to a closed port of this machine unless a test starts the server stand-in.
public abstract class HostTest {

	protected HostTest () {
		// xUnit makes a new instance for each test, so every test starts from a reset engine.
		// Because the engine is shared, the assembly attribute runs tests one at a time.
		Engine.Reset();
		Environment.SetEnvironmentVariable("DRIFT_SERVER", "http://127.0.0.1:9");
	}

	// A GameObject with the given components, optionally under a parent.
	protected static GameObject Make (string name, params Type[] components) {
		GameObject go = new GameObject(name);
		foreach(Type type in components) go.AddComponent(type);
		return go;
	}

	protected static GameObject Make (string name, GameObject parent, params Type[] components) {
		GameObject go = Make(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static T Make<T> (string name) where T : Component { return Make(name, typeof(T)).GetComponent<T>(); }

	// A trigger box of its own at a place of the scene.
	protected static GameObject Trigger (GameObject go, float x, float y, float z) {
		BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// Moves who (it has a Rigidbody) to a place and steps a frame: the engine's contact pass finds the boxes it entered or left.
	protected static void Walk (GameObject who, Vector3 to) {
		who.transform.position = to;
		// One 1/30 s frame is enough, since the contact pass runs in that step.
		Engine.Step(1f / 30f);
	}

	// The scene's Subtitles and the text it writes its lines to.
	protected static Text SubtitlesField () {
		Text field = Make<Text>("SubtitlesField");
		Make<Subtitles>("Subtitles").SubtitlesField = field;
		return field;
	}

	/// <summary>
	/// Clips use 1000 samples a second, mono, so 3 s makes 3000 samples. Durations are cut to whole
	/// milliseconds.
	/// </summary>
	protected static AudioClip Clip (string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }
}
