/*
 * Builds each cinematic scene through Cinematic(). That method puts the scene and the level after
 * it into the build list, loads the scene and creates the objects every cinematic shares, then
 * runs the test's own setup. The Load callback sets the eye, title, manager and walter fields,
 * which the helpers read afterwards. Each test aims the camera with Look and uses At to step time
 * until a condition holds, asserting when it happened. It checks titles, voices, light and fog
 * along the way. LoadsNext ends each run by checking that the next level becomes active within 4.5
 * s.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 10, 14-17, 19, 21: the cinematics, each run through its scene to the level it loads.
// The gaze is the camera's direction: the tests turn CenterEyeAnchor towards what the player looks at.
public class CinematicTests : HostTest {

	/// <summary>
	/// eye is the CenterEyeAnchor camera; title is the TitreLevel prefab handed to every cinematic
	/// script.
	/// </summary>
	GameObject eye, title;
	CinematicManager manager;
	Walter walter;

	// What every cinematic scene holds (camera with CinematicManager, GvrViewerMain, FadePanel, Walter, R, G, B, prefabs of
	// MusicManager, title and pause menu), then the scene's own objects; "next" goes in the build list.
	void Cinematic (string scene, string next, Action own) {
		Engine.Build(scene, next);
		Engine.Load(scene, () => {
			eye = Make("CenterEyeAnchor", typeof(Camera), typeof(CinematicManager));
			// The background starts at (0.2, 0.4, 0.6), which Light() reads as 1.2, so a reading
			// of 0 means a script turned it black.
			eye.GetComponent<Camera>().backgroundColor = new Color(0.2f, 0.4f, 0.6f);
			manager = eye.GetComponent<CinematicManager>();
			MusicManager mm = Engine.Prefab(Make("MusicManager", typeof(AudioSource), typeof(MusicManager))).GetComponent<MusicManager>();
			(mm.AudioSource1 = mm.GetComponent<AudioSource>()).clip = Clip("Menu", 60f);
			for(int i = 0; i < mm.MusicCinematic.Length; i++) mm.MusicCinematic[i] = Clip("Cinematic" + i, 60f);
			manager.MusicManagerPrefab = mm.gameObject;
			// The title prefab has a LevelTitle child text; Title() joins the two texts.
			manager.TitreLevelPrefab = title = Engine.Prefab(Make("TitreLevel", typeof(Text), typeof(LEVELTITLE)));
			Make("LevelTitle", title, typeof(Text));
			manager.PauseMenuPrefab = Engine.Prefab(Make("PauseMenu", typeof(PauseMenu)));
			// The pause menu's Controller prefab carries Laser and Wrist children.
			GameObject controller = manager.PauseMenuPrefab.GetComponent<PauseMenu>().Controller = Engine.Prefab(Make("Controller"));
			Make("Laser", controller); Make("Wrist", controller);
			Make("GvrViewerMain", typeof(GvrViewer));
			// FadePanel starts disabled; Cinematic6 expects it enabled and black after the level
			// loads.
			Make<Image>("FadePanel").enabled = false;
			walter = Make<Walter>("Walter");
			// Voice clips are named as Voice() reports them.
			walter.Cinematic2_1Voice = Clip("Cinematic2_1", 3f); walter.Cinematic2_2Voice = Clip("Cinematic2_2", 3f);
			walter.Cinematic4_1Voice = Clip("Cinematic4_1", 3f); walter.Cinematic10_1Voice = Clip("Cinematic10_1", 3f);
			Make("R"); Make("G"); Make("B");
			// The scene's own setup runs last, so it can use eye, manager, title and walter.
			if(own != null) own();
		});
	}

	static GameObject Hidden (string name, params Type[] types) {
		GameObject go = Make(name, types);
		go.SetActive(false);
		return go;
	}

	static GameObject[] Hidden (string prefix, int n, params Type[] types) {
		GameObject[] all = new GameObject[n];
		for(int i = 0; i < n; i++) all[i] = Hidden(prefix + i, types);
		return all;
	}

	// Gives the script's GameObject fields of these names hidden objects of those names.
	static void Fill (object script, string names) {
		// Names are separated by single spaces and must each match a public field; for a name with
		// no such field, GetField gives null and SetValue throws.
		foreach(string name in names.Split(' ')) script.GetType().GetField(name).SetValue(script, Hidden(name));
	}

	// Something to look at: a tagged box collider at a place.
	static GameObject Box (string name, float x, float y, float z, string tag, params Type[] types) {
		GameObject go = Make(name, types);
		go.AddComponent<BoxCollider>();
		go.transform.position = new Vector3(x, y, z);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Turns the camera so its forward vector points at the target's position.
	/// </summary>
	void Look (GameObject target) { eye.transform.LookAt(target.transform); }

	// Frames of dt until the thing is seen; the time it was.
	static float At (Func<bool> seen, float dt = 0.1f) {
		// At most 100/dt frames (1000 at 0.1 s), about 100 s of scene time; the condition is
		// checked before each step, so a condition that already holds costs no frame.
		for(int i = 0; i < 100f / dt && !seen(); i++) Engine.Step(dt);
		Assert.True(seen());
		// Gives Time.time when the condition first held, so the asserted ranges are times in the
		// scene.
		return Time.time;
	}

	static string Title () {
		LEVELTITLE t = UnityEngine.Object.FindObjectOfType<LEVELTITLE>();
		// Title "1 Moving Forward" comes from a prefab text "1" and a child text "Moving Forward";
		// with no LEVELTITLE present it gives null.
		return t ? t.GetComponent<Text>().text + " " + t.transform.Find("LevelTitle").GetComponent<Text>().text : null;
	}

	string Voice () { AudioClip c = walter.GetComponent<AudioSource>().clip; return c ? c.name : null; }

	/// <summary>
	/// 1.2 with the starting background, 0 once it is black.
	/// </summary>
	float Light () { Color c = eye.GetComponent<Camera>().backgroundColor; return c.r + c.g + c.b; }

	static bool All (GameObject[] objects, bool shown) { return Array.TrueForAll(objects, o => o.activeSelf == shown); }

	static string Active () { return SceneManager.GetActiveScene().name; }

	/// <summary>
	/// Fails if the level is already active, then allows 4.5 s in 0.1 s frames for it to load.
	/// </summary>
	static void LoadsNext (string level) {
		Assert.NotEqual(level, Active());
		Engine.Run(4.5f, 0.1f);
		Assert.Equal(level, Active());
	}

	[Fact]
	public void Cinematic1RecentersStartsMusicPlaysTheShowThenLevel1 () {
		// Fill gives the manager hidden objects for all these fields.
		Cinematic("Cinematic1", "Level1", () => Fill(manager, "DRIFTlogo Socle1 Socle2 Socle3 Socle4 Socle5 Pervert Terroriste Zombie Hipster PervertParts TerroristeParts ZombieParts HipsterParts Evolution1 Evolution2 Evolution3 Evolution4"));
		Engine.Step(0.1f);
		// One step after load, the viewer has been recentred exactly once.
		Assert.Equal(1, GameObject.Find("GvrViewerMain").GetComponent<GvrViewer>().recenters);
		AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.clip.name == "Cinematic1");
		// The logo appears between 19 and 19.3 s.
		Assert.InRange(At(() => manager.DRIFTlogo.activeSelf), 19f, 19.3f);
		At(() => manager.TerroristeParts.activeSelf);
		// Once TerroristeParts shows, Hipster is shown, Terroriste is hidden and the background is
		// black.
		Assert.True(manager.Hipster.activeSelf && !manager.Terroriste.activeSelf && Light() == 0f);
		At(() => manager.Evolution4.activeSelf);
		// Socle5's y scale has reached 27 to three decimals by the last evolution.
		Assert.Equal(27f, manager.Socle5.transform.localScale.y, 3);
		At(() => Title() == "1 Moving Forward");
		// By the time the title shows, the last evolution and Socle5 are hidden again.
		Assert.False(manager.Evolution4.activeSelf || manager.Socle5.activeSelf);
		LoadsNext("Level1");
	}

	[Fact]
	public void Cinematic3ShowsScenesAndGunSmokeThenLevel3 () {
		Cinematic("Cinematic3", "Level3", () => {
			Fill(manager, "Scene1 Scene2 Scene3 Scene4 Scene5 Particules");
			// Eight hidden GunSmoke objects, all of which must show together at 21 to 21.3 s.
			manager.GunSmoke = Hidden("GunSmoke", 8);
		});
		Assert.InRange(At(() => manager.Scene1.activeSelf), 13f, 13.3f);
		Assert.False(manager.Scene2.activeSelf);
		Assert.InRange(At(() => All(manager.GunSmoke, true)), 21f, 21.3f);
		At(() => Title() == "3 Feeling the Danger");
		LoadsNext("Level3");
	}

	[Fact]
	public void Cinematic6ResetsFakeLevelPScreenshotsAppPausesOnceThreeTapsSkipOneDoesNot () {
		// Set before load so that reading 0 afterwards shows the cinematic reset it.
		PlayerPrefs.SetInt("SawFakeLevel", 1);
		Cinematic("Cinematic6", "Level6", null);
		Image panel = GameObject.Find("FadePanel").GetComponent<Image>();
		Engine.Step(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("SawFakeLevel"));
		// Deleting first means the file's existence after pressing P proves a new screenshot was
		// written.
		File.Delete("Image1.png");
		Engine.Press(KeyCode.P); Engine.Step(0.1f);
		Assert.True(File.Exists("Image1.png"));
		File.Delete("Image1.png");
		// Two App presses leave the scene paused with timeScale 0 and exactly one pause menu.
		Engine.Press("App"); Engine.Step(0.1f);
		Engine.Press("App"); Engine.Step(0.1f);
		Assert.True(manager.IsOnPause && Time.timeScale == 0f);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<PauseMenu>());
		// A lone Space press leaves the scene running for 1.5 s.
		Engine.Press(KeyCode.Space);
		Engine.Run(1.5f, 0.1f);
		Assert.Equal("Cinematic6", Active());
		// After Mouse0, Click and Space, Level6 is active within 1 s.
		Engine.Press("Mouse0"); Engine.Step(0.1f);
		Engine.Press("Click"); Engine.Step(0.1f);
		Engine.Press(KeyCode.Space);
		Engine.Run(1f, 0.1f);
		Assert.Equal("Level6", Active());
		// After the change, the fade panel is on and opaque black.
		Assert.True(panel.enabled && panel.color == Color.black);
	}

	[Fact]
	public void EscapeQuits () {
		Cinematic("Cinematic6", "Level6", null);
		// Escape sets Engine.Quitted within one frame.
		Engine.Press(KeyCode.Escape); Engine.Step(0.1f);
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void Cinematic2GazeSwapsSamuraiCuesWalterFadesToBlackThenLevel2 () {
		EyeBehavior eyes = null;
		Cinematic("Cinematic2", "Level2", () => {
			eyes = eye.AddComponent<EyeBehavior>();
			eyes.Camera = eye; eyes.TitreLevelPrefab = title;
			// The seated samurai starts visible; Fill gives SamuraiAnime a hidden object.
			eyes.SamuraiAssis = Make("SamuraiAssis");
			Fill(eyes, "SamuraiAnime");
			(eyes.Collider1 = Box("Collider1", 0f, 0f, 10f, "Untagged")).SetActive(false);
			(eyes.Collider2 = Box("Collider2", 10f, 0f, 0f, "Untagged")).SetActive(false);
		});
		// The camera faces Collider1 while it is still hidden; the swap happens once the cinematic
		// shows it.
		Look(eyes.Collider1);
		// The seated samurai disappears at 17.5 to 17.9 s, when Collider1 hides and Collider2
		// shows.
		Assert.InRange(At(() => !eyes.SamuraiAssis.activeSelf), 17.5f, 17.9f);
		Assert.True(!eyes.Collider1.activeSelf && eyes.Collider2.activeSelf);
		Assert.Equal("Cinematic2_1", Voice());
		// Facing Collider2 shows the animated samurai within 0.2 s and plays the second voice.
		Look(eyes.Collider2);
		Engine.Run(0.2f, 0.1f);
		Assert.True(eyes.SamuraiAnime.activeSelf && !eyes.Collider2.activeSelf);
		Assert.Equal("Cinematic2_2", Voice());
		At(() => Title() == "2 Controlling Time");
		Assert.Equal(0f, Light());
		// Fog end has been pulled in to 0.01 by the title.
		Assert.Equal(0.01f, RenderSettings.fogEndDistance, 3);
		LoadsNext("Level2");
	}

	static bool Framed (Door d) { return d.transform.parent.gameObject.activeSelf; }

	[Fact]
	public void Cinematic4GazeFillsAndEmptiesDoorsThreeSecondsChooseOneThenFogAndLevel4 () {
		// The fog opens and closes by steps per frame: run at the headset's 60 frames a second.
		float dt = 1f / 60f;
		Door[] doors = new Door[4];
		GameObject pointer = null, wall = null;
		Cinematic("Cinematic4", "Level4", () => {
			Cinematic4 c = Make<Cinematic4>("Cinematic4");
			c.Camera = eye;
			c.Pointer = pointer = Hidden("Pointer");
			wall = Box("Wall", 0f, 10f, 10f, "Obstacle");
			Image cursor = Make<Image>("ImageCursor");
			GameObject[] pieces = Hidden("Separated", 4);
			for(int i = 0; i < 4; i++) {
				// Doors stand at x -6, -2, 2 and 6 at z 10, tagged "Door", coloured orange (1,
				// 0.28, 0).
				Door d = doors[i] = Box("Door" + (i + 1), i * 4f - 6f, 0f, 10f, "Door", typeof(MeshRenderer), typeof(Door)).GetComponent<Door>();
				// Each door gets its own frame parent; Framed reads whether that frame is active.
				d.transform.parent = Make("Frame" + (i + 1)).transform;
				d.GetComponent<Renderer>().material.color = new Color(1f, 0.28f, 0f);
				// All four doors share the same four separated pieces.
				d.Door1Separated = pieces[0]; d.Door2Separated = pieces[1]; d.Door3Separated = pieces[2]; d.Door4Separated = pieces[3];
				d.ImageCursor = cursor;
				d.TitreLevelPrefab = title;
			}
		});
		Look(doors[0].gameObject);
		// The gaze on door 1 registers at 12.5 to 12.7 s.
		Assert.InRange(At(() => doors[0].Looked, dt), 12.5f, 12.7f);
		Engine.Run(1.5f, dt);
		Assert.True(pointer.activeSelf);
		// After another 1.5 s the pointer shows and the cursor is between half and 0.8 full.
		Assert.InRange(doors[0].ImageCursor.fillAmount, 0.5f, 0.8f);
		Look(doors[2].gameObject);
		Engine.Step(dt);
		// Turning to door 3 moves the gaze mark over in one frame.
		Assert.True(!doors[0].Looked && doors[2].Looked);
		Engine.Run(1f, dt);
		Look(wall);
		// Looking at the wall for 4 s clears the gaze and the pointer, leaving no choice made.
		Engine.Run(4f, dt);
		Assert.False(doors[2].Looked || pointer.activeSelf);
		Assert.Equal(1f, doors[2].GetComponent<Renderer>().material.color.r, 3);
		// Every frame is still shown and no door has lost its tag, and Walter has not spoken.
		Assert.True(Array.TrueForAll(doors, d => Framed(d) && d.tag == "Door"));
		Assert.Null(Voice());
		// Facing door 4 long enough chooses it: frames 1 to 3 hide and frame 4 stays.
		Look(doors[3].gameObject);
		At(() => !Framed(doors[0]), dt);
		// Fog start when the choice is made; by the title it must be under a tenth of this.
		float fog = RenderSettings.fogStartDistance;
		Assert.True(Framed(doors[3]) && !Framed(doors[1]) && !Framed(doors[2]) && !pointer.activeSelf);
		// Pieces 1 and 3 show while piece 4 stays hidden.
		Assert.True(doors[0].Door1Separated.activeSelf && doors[0].Door3Separated.activeSelf && !doors[0].Door4Separated.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("ChosenObject"));
		Assert.Equal("Cinematic4_1", Voice());
		At(() => Title() == "4 Making Choices", dt);
		Assert.Equal(0f, Light());
		Assert.True(RenderSettings.fogStartDistance < fog / 10f);
		LoadsNext("Level4");
	}

	[Fact]
	public void Cinematic10GazeFillsCursorOpensBoxFlashesGalaxiesThenLevel10 () {
		Cinematic10 c = null;
		GameObject box = null;
		Cinematic("Cinematic10", "Level10", () => {
			// The Player carries the box-opening sound and the camera as its child, so moving the
			// player moves the gaze.
			c = Make("Player", typeof(AudioSource), typeof(Cinematic10)).GetComponent<Cinematic10>();
			c.GetComponent<AudioSource>().clip = Clip("BoxOpening", 5f);
			eye.transform.parent = c.transform;
			c.Camera = eye; c.TitreLevelPrefab = title;
			c.Pointer = Hidden("Pointer");
			(c.ImageCursor = Make<Image>("ImageCursor")).fillAmount = 0f;
			Fill(c, "Walter2 Galaxy1 Galaxy2 BoxExplosion");
			c.Walter2Child = Make("Walter2Child", c.Walter2);
			c.Plane = Make("Plane", typeof(MeshRenderer));
			c.Sol = Make("Sol");
			box = Box("Box", 0f, 0f, 10f, "Box");
			Make("ButtonBox"); Make("TopBox"); Make("SnowStorm");
			// Fog starts at 2 to 30; by the title its start must be at most 0.2.
			RenderSettings.fogStartDistance = 2f; RenderSettings.fogEndDistance = 30f;
		});
		Look(box);
		// At 16.4 s the cursor is still empty although the box is looked at; by 17.4 s it is
		// filling and the pointer shows.
		Engine.Run(16.4f, 0.1f);
		Assert.Equal(0f, c.ImageCursor.fillAmount);
		Engine.Run(1f, 0.1f);
		Assert.True(c.ImageCursor.fillAmount > 0f && c.Pointer.activeSelf);
		// box compares equal to null once the box is destroyed.
		At(() => box == null);
		Engine.Run(0.2f, 0.1f);
		// The opening sound plays and the player has moved off the origin.
		Assert.True(c.GetComponent<AudioSource>().isPlaying && c.transform.position != Vector3.zero);
		Assert.Equal("Cinematic10_1", Voice());
		Assert.True(c.Walter2.activeSelf && c.Galaxy1.activeSelf && c.Galaxy2.activeSelf && !c.Sol.activeSelf);
		Engine.Run(8.6f, 0.1f);
		// After another 8.6 s, Galaxy1 has hidden and the ground shows again.
		Assert.True(!c.Galaxy1.activeSelf && c.Sol.activeSelf);
		At(() => Title() == "10 Exploring Darkness");
		Assert.True(RenderSettings.fogStartDistance <= 0.2f);
		LoadsNext("Level10");
	}

	[Fact]
	public void Cinematic11And13And14FogColourShapeTitleThenTheirLevel () {
		Cinematic11 c11 = null;
		Cinematic("Cinematic11", "Level11", () => {
			(c11 = Make<Cinematic11>("Cinematic11")).TitreLevelPrefab = title;
			Fill(c11, "Forme");
			Make("Garden");
		});
		// Three cinematics run in turn, each loaded fresh through Cinematic().
		At(() => c11.Forme.activeSelf);
		// The garden is destroyed by the time the shape shows.
		Assert.Null(GameObject.Find("Garden"));
		At(() => Title() == "11 Staying Lucid");
		// By the title, the shape has moved beyond -100 on z.
		Assert.True(c11.Forme.transform.position.z < -100f);
		LoadsNext("Level11");

		ParticleSystem dust = null;
		Cinematic("Cinematic13", "Level13", () => {
			Make<Cinematic13>("Cinematic13").TitreLevelPrefab = title;
			dust = Make<ParticleSystem>("Dust");
		});
		// The dust stops emitting before the title.
		At(() => dust.emissionRate == 0f);
		At(() => Title() == "13 Dodging traps");
		Assert.Equal(0f, Light());
		LoadsNext("Level13");

		GameObject galaxy = null;
		Cinematic("Cinematic14", "Level14", () => {
			Make<Cinematic14>("Cinematic14").TitreLevelPrefab = title;
			galaxy = Make("BigGalaxy", typeof(BigGalaxy));
		});
		At(() => Title() == "14 Drifting Alone");
		Assert.Equal(0f, Light());
		// The big galaxy has turned more than 30 degrees about y.
		Assert.True(galaxy.transform.localEulerAngles.y > 30f);
		LoadsNext("Level14");
	}

	[Fact]
	public void Cinematic15SlideshowCubesSonarsBoxesEndingThenLevel15 () {
		Cinematic15 c = null;
		Cinematic("Cinematic15", "Level15", () => {
			(c = Make<Cinematic15>("Cinematic15")).TitreLevelPrefab = title;
			// 26 photos, 16 octopuses, 11 Walter boxes and 4 sonars, all hidden at start.
			c.Photo = Hidden("Photo", 26); c.Poulpes = Hidden("Poulpe", 16); c.BoiteWalter = Hidden("BoiteWalter", 11);
			c.Sonars = Hidden("Sonar", 4, typeof(ParticleSystem));
			// Two rows of 45 cubes, all shown.
			c.CubeBas = new GameObject[45]; c.CubeHauts = new GameObject[45];
			for(int i = 0; i < 45; i++) { c.CubeBas[i] = Make("CubeBas" + i); c.CubeHauts[i] = Make("CubeHaut" + i); }
			c.CanvasUI = Make("CanvasUI"); c.PhotoScreen = Make("PhotoScreen");
			c.Particles = Hidden("Particles", typeof(ParticleSystem));
			Make("Crane", typeof(MeshRenderer));
		});
		Engine.Run(1f, 0.1f);
		// At 1 s the second lower cube has a scale of 11 on x.
		Assert.Equal(11f, c.CubeBas[1].transform.localScale.x, 3);
		// The first photo shows at 7 to 7.3 s.
		Assert.InRange(At(() => c.Photo[0].activeSelf), 7f, 7.3f);
		At(() => c.Photo[25].activeSelf);
		// When the last photo shows, the first and the one before it are hidden, so photos show
		// one at a time.
		Assert.False(c.Photo[0].activeSelf || c.Photo[24].activeSelf);
		At(() => c.Particles.activeSelf);
		Assert.False(c.Photo[25].activeSelf);
		At(() => c.Sonars[3].activeSelf && c.Poulpes[15].activeSelf);
		// All Walter boxes show once the last sonar and octopus appear, and all hide again by the
		// title.
		Assert.True(All(c.BoiteWalter, true));
		At(() => Title() == "15 Downloading your Brain");
		Assert.True(All(c.BoiteWalter, false));
		// The first sonar has stopped emitting.
		Assert.Equal(0f, c.Sonars[0].GetComponent<ParticleSystem>().emissionRate);
		Assert.Equal(0f, Light());
		LoadsNext("Level15");
	}

	[Fact]
	public void Cinematic9ShowsAndHidesShapesFadesThenLevel9 () {
		Cinematic9 c = null;
		Cinematic("Cinematic9", "Level9", () => {
			(c = Make<Cinematic9>("Cinematic9")).TitreLevelPrefab = title;
			// 13 hidden triangles and 6 hidden cubes.
			c.Triangles = Hidden("Triangle", 13); c.Cubes = Hidden("Cube", 6);
			Make<ParticleSystem>("Squares");
		});
		// The fifth triangle shows at 8 to 8.3 s.
		Assert.InRange(At(() => c.Triangles[4].activeSelf), 8f, 8.3f);
		At(() => All(c.Triangles, true) && All(c.Cubes, true));
		// When the squares stop emitting, the fifth triangle is already hidden again.
		At(() => GameObject.Find("Squares").GetComponent<ParticleSystem>().emissionRate == 0f);
		Assert.False(c.Triangles[4].activeSelf);
		At(() => Title() == "9 Taking Risks");
		Assert.True(All(c.Triangles, false) && All(c.Cubes, false));
		// One second after the title the background is black.
		Engine.Run(1f, 0.1f);
		Assert.Equal(0f, Light());
		LoadsNext("Level9");
	}
}
