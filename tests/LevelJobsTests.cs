/*
 * Drives level scripts through scene builds and simulated frames, then checks where they move
 * objects, what they store in PlayerPrefs and what they switch on or off. Each test builds its
 * scene inside Engine.Load and steps one frame so the scripts start. It then moves the player
 * collider with Walk or Enter and checks the result, either after the contact pass of that step or
 * after Engine.Run lets timed work finish. The player field is set only inside a builder that
 * calls Player(), and Enter, Leave and the Bullet property all read it, so they only work after
 * such a load.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 30-32, 34-36, 39: level mechanics, decor and tools. The player is OVRCameraRig, tagged Player; its Bullet holds
// the speed and checkpoint the levels set, its own flight (job 23) switched off. It walks into and out of trigger boxes
// with its Rigidbody, and the engine's contact pass tells the scripts.
public class LevelJobsTests : HostTest {

	/// <summary>
	/// Thirty frames a second, the same step Walk uses, so one Step of Frame matches one walk.
	/// </summary>
	const float Frame = 1f / 30f;
	/// <summary>
	/// Null until a scene builder assigns it, so Enter, Leave and the Bullet property need a level
	/// already loaded.
	/// </summary>
	Collider player;

	/// <summary>
	/// The rig the level scripts look for: tag Player, plus a Rigidbody and BoxCollider so its
	/// moves raise trigger contacts. Its Bullet is kept disabled, so it only holds speed and
	/// checkpoint values and never flies. The collider is returned because the tests move the
	/// player through it.
	/// </summary>
	static Collider Player () {
		GameObject rig = Make("OVRCameraRig", typeof(Rigidbody), typeof(BoxCollider), typeof(Bullet));
		rig.tag = "Player";
		rig.GetComponent<Bullet>().enabled = false;
		return rig.GetComponent<Collider>();
	}

	Bullet Bullet { get { return player.GetComponent<Bullet>(); } }

	/// <summary>
	/// Teleports the player onto the trigger's centre; the frame Walk steps reports the entry.
	/// </summary>
	void Enter (GameObject trigger) { Walk(player.gameObject, trigger.transform.position); }

	/// <summary>
	/// Plain objects named name0, name1 and so on, to fill array fields the scripts only move or
	/// toggle.
	/// </summary>
	static GameObject[] Many (string name, int count) {
		GameObject[] all = new GameObject[count];
		for(int i = 0; i < count; i++) all[i] = Make(name + i);
		return all;
	}

	[Fact]
	public void EnteringAPackMovesTheNextAheadAndRoundsGetHarder () {
		GameObject[] packs = new GameObject[3];
		GameObject fauxMur = null;
		Engine.Load("Level16", () => {
			player = Player();
			player.transform.position = new Vector3(0f, 0f, -20f);
			fauxMur = Make("FauxMur");
			// Registered through Engine.Prefab so the packs can spawn copies of it; the copy is
			// later found by the name Bonus(Clone).
			GameObject bonus = Engine.Prefab(Make("Bonus"));
			// Packs stand 44 apart in z (0, 44, 88); every pack knows all three packs and FauxMur,
			// and gets its own cubes, specials, lights, walls and lasers.
			for(int p = 0; p < 3; p++) packs[p] = Trigger(Make("Pack" + (p + 1), typeof(PackBehavior)), 0f, 0f, 44f * p);
			for(int p = 0; p < 3; p++) {
				PackBehavior pack = packs[p].GetComponent<PackBehavior>();
				pack.Pack1 = packs[0]; pack.Pack2 = packs[1]; pack.Pack3 = packs[2];
				pack.FauxMur = fauxMur;
				pack.BonusPrefab = bonus;
				pack.CubeObstacle = Many("Cube", 17);
				pack.PackSpecial = Many("Special", 6);
				pack.Light1 = Make("Light1"); pack.Light2 = Make("Light2"); pack.Light3 = Make("Light3"); pack.Light4 = Make("Light4");
				pack.Wall1 = Make("Wall1", typeof(WallBehavior));
				pack.Wall2 = Make("Wall2", typeof(WallBehavior));
				pack.Laser1 = Make("Laser1"); pack.Laser2 = Make("Laser2");
			}
		});
		Engine.Step(Frame);
		// After the first frame Level16 has set the speed to 18; finishing a round of packs raises
		// it by one.
		Assert.Equal(18f, Bullet.BulletSpeed);

		// Entering the first pack leaves the second where it already is, 44 ahead, and puts
		// FauxMur 50 behind the start.
		Enter(packs[0]);
		Assert.Equal(44f, packs[1].transform.position.z);
		Assert.Equal(-50f, fauxMur.transform.position.z);
		// The 0.3 s lets the pack finish laying out the next one: its first cube lands 37 to 54 in
		// z, around that pack at 44, and exactly one of its first two lights is on.
		Engine.Run(0.3f);
		PackBehavior second = packs[1].GetComponent<PackBehavior>();
		Assert.InRange(second.CubeObstacle[0].transform.position.z, 37f, 54f);
		Assert.NotEqual(second.Light1.activeSelf, second.Light2.activeSelf);

		Enter(packs[1]);
		Engine.Run(0.3f);
		// Entering the third pack (z 88) ends a round: Round becomes 2 and speed 19. The first
		// pack jumps to 132 = 88 + 44, and a bonus copy appears 11 before it, at 121.
		Enter(packs[2]);
		Assert.Equal(2, PlayerPrefs.GetInt("Round"));
		Assert.Equal(19f, Bullet.BulletSpeed);
		Assert.Equal(132f, packs[0].transform.position.z);
		Assert.Equal(121f, GameObject.Find("Bonus(Clone)").transform.position.z);

		// two more rounds: in round 4 the pack gets a wall ahead, sized by WallBehavior
		for(int i = 3; i < 9; i++) {
			// i % 3 cycles packs 0, 1, 2 twice; each entry moves the pack two behind to 44 past
			// the one entered, so the first pack goes 132, 264, 396 and Round reaches 4.
			Engine.Run(0.3f);
			Enter(packs[i % 3]);
		}
		Engine.Run(0.3f);
		Assert.Equal(4, PlayerPrefs.GetInt("Round"));
		Assert.Equal(396f, packs[0].transform.position.z);
		Transform wall = packs[0].GetComponent<PackBehavior>().Wall1.transform;
		// The wall must stand 10 to 20 units ahead of the pack at 396, with its y or z scale at
		// 14.
		Assert.InRange(wall.position.z, 406f, 416f);
		Assert.True(wall.localScale.y == 14f || wall.localScale.z == 14f);
	}

	// Job 31: only the first corridor is active at the start; the others wake when placed, and rounds go on rising.
	[Fact]
	public void LeavingACorridorPlacesAFreeOneAtItsEndAndClearsThePrevious () {
		// Corridor 0 is active at the origin. Corridors 1 to 20 are parked inactive at (100i,
		// -100, 0), out of reach until placed. Each Start holds the whole array, a trigger and an
		// AudioSource; End is 20 ahead locally.
		GameObject[] corridors = new GameObject[21];
		Engine.Load("Level17", () => {
			player = Player();
			Make("Depart");
			for(int i = 0; i < 21; i++) {
				corridors[i] = Make("Corridor" + i);
				GameObject start = Make("Start", corridors[i], typeof(BoxCollider), typeof(AudioSource), typeof(LevelMaze));
				start.GetComponent<BoxCollider>().isTrigger = true;
				start.GetComponent<LevelMaze>().Corridor = corridors;
				Make("End", corridors[i]).transform.localPosition = new Vector3(0f, 0f, 20f);
				Make("Number", corridors[i], typeof(TextMesh));
				if(i > 0) corridors[i].transform.position = new Vector3(100f * i, -100f, 0f);
				corridors[i].SetActive(i == 0);
			}
			LevelMaze first = corridors[0].transform.Find("Start").GetComponent<LevelMaze>();
			// Only the first corridor starts occupied and holding aliens; Leave checks Occupied on
			// whichever corridor gets the next number.
			first.Occupied = true;
			first.HasAliens = true;
			first.Aliens = new GameObject[] { Make("Alien0", corridors[0]), Make("Alien1", corridors[0]), Make("Alien2", corridors[0]) };
		});
		Engine.Step(Frame);
		LevelMaze maze = corridors[0].transform.Find("Start").GetComponent<LevelMaze>();

		// Leaving corridor 0 places the corridor numbered 2 with its origin on corridor 0's End,
		// (0, 0, 20). It also sets the checkpoint to 1, sets the speed to 6.1 and plays the
		// Start's sound.
		GameObject next = Leave(maze.gameObject, corridors, 2);
		Assert.Equal(1, Bullet.CheckPointLevel17);
		Assert.Equal(6.1, Bullet.BulletSpeed, 4);
		Assert.True(maze.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new Vector3(0f, 0f, 20f), next.transform.position);
		// 1.6 s after leaving, the Start just passed becomes a solid collider, while corridor 0
		// stays active behind the player.
		Engine.Run(1.6f);
		Assert.False(maze.GetComponent<BoxCollider>().isTrigger);
		Assert.True(corridors[0].activeSelf);

		// The next leave puts corridor 3 at 40 = 20 + 20 and raises the speed by 0.1 again, to
		// 6.2.
		GameObject third = Leave(next.transform.Find("Start").gameObject, corridors, 3);
		Assert.Equal(6.2, Bullet.BulletSpeed, 4);
		Assert.Equal(new Vector3(0f, 0f, 40f), third.transform.position);
		// One frame later Depart is gone. After another 1.6 s the corridor two back is switched
		// off and reset: free, its Start a trigger again, and exactly one of its three aliens
		// active.
		Engine.Step(Frame);
		Assert.Null(GameObject.Find("Depart"));
		Engine.Run(1.6f);
		Assert.False(corridors[0].activeSelf);
		Assert.False(maze.Occupied);
		Assert.True(maze.GetComponent<BoxCollider>().isTrigger);
		int aliens = 0;
		foreach(GameObject alien in maze.Aliens) if(alien.activeSelf) aliens++;
		Assert.Equal(1, aliens);
	}

	// The player goes through a corridor's Start and on; the corridor numbered "round" is the one placed next.
	GameObject Leave (GameObject start, GameObject[] corridors, int round) {
		// The second walk, 10 past Start, takes the player out of Start's box. The corridors are
		// then searched by comparing each TextMesh text with the round as a string.
		Enter(start);
		Walk(player.gameObject, start.transform.position + new Vector3(0f, 0f, 10f));
		foreach(GameObject corridor in corridors)
			if(corridor.transform.Find("Number").GetComponent<TextMesh>().text == "" + round) {
				Assert.True(corridor.transform.Find("Start").GetComponent<LevelMaze>().Occupied);
				return corridor;
			}
		// Assert.Fail throws, so a missing number ends the test and the return after it is never
		// reached.
		Assert.Fail("no corridor numbered " + round);
		return null;
	}

	[Fact]
	public void Level11CollidersSendThePlayerToThePairedCorridorTriggerOpensDoorsAndClipChanges () {
		Trigger trigger = null;
		Camera eye = null;
		Engine.Load("Level11", () => {
			player = Player();
			eye = Make("CenterEyeAnchor", player.gameObject, typeof(Camera)).GetComponent<Camera>();
			GameObject trail = Engine.Prefab(Make("BlackTrail"));
			// Corridor i sits at (10i, 0, 5) and Collider i at (-10i, 0, -10). The asserts below
			// show each collider sends the player to the other corridor: Collider1 to (20, 0, 5),
			// Collider2 to (10, 0, 5).
			for(int i = 1; i <= 2; i++) {
				GameObject corridor = Make("Corridor" + i);
				Make("Plane", corridor);
				corridor.transform.position = new Vector3(10f * i, 0f, 5f);
				Level11 collider = Trigger(Make("Collider" + i, typeof(Level11)), -10f * i, 0f, -10f).GetComponent<Level11>();
				collider.Player = player.gameObject;
				collider.BlackTrail = trail;
			}
			trigger = Trigger(Make("Trigger", typeof(Trigger)), -30f, 0f, -10f).GetComponent<Trigger>();
			trigger.BoiteWalter = Make("BoiteWalter");
			trigger.Doors = Many("Door", 4);
			Trigger(Make("TriggerFOV", typeof(TriggerFOV)), -40f, 0f, -10f);
			Trigger(Make("TriggerFOV2", typeof(TriggerFOV2)), -50f, 0f, -10f);
		});
		Engine.Step(Frame);
		Assert.False(trigger.Doors[0].activeSelf);
		Assert.False(trigger.Doors[1].activeSelf);

		Enter(GameObject.Find("Collider1"));
		Assert.Equal(new Vector3(20f, 0f, 5f), player.transform.position);
		// Each teleport parents a BlackTrail copy under the player; the next teleport detaches the
		// old one (its parent becomes null) and adds a fresh one.
		Transform firstTrail = player.transform.Find("BlackTrail(Clone)");
		Assert.NotNull(firstTrail);
		Enter(GameObject.Find("Collider2"));
		Assert.Equal(new Vector3(10f, 0f, 5f), player.transform.position);
		Assert.Null(firstTrail.parent);
		Assert.NotNull(player.transform.Find("BlackTrail(Clone)"));

		// The door trigger puts the player at a fixed point and opens doors 0 and 1 only. It also
		// moves BoiteWalter to a set spot and turns it to face 180 degrees.
		Enter(trigger.gameObject);
		Assert.Equal(new Vector3(5.5f, 0f, 15.55f), player.transform.position);
		Assert.True(trigger.Doors[0].activeSelf && trigger.Doors[1].activeSelf);
		Assert.False(trigger.Doors[2].activeSelf || trigger.Doors[3].activeSelf);
		Assert.Equal(new Vector3(124.03f, 1.15f, 163.67f), trigger.BoiteWalter.transform.position);
		Assert.Equal(180f, trigger.BoiteWalter.transform.eulerAngles.y, 3);

		// The two FOV triggers set the eye camera's far clip plane to 300, then back to 100.
		Enter(GameObject.Find("TriggerFOV"));
		Assert.Equal(300f, eye.farClipPlane);
		Enter(GameObject.Find("TriggerFOV2"));
		Assert.Equal(100f, eye.farClipPlane);
	}

	// Each group of cubes (floor, roof, front, back, left, right) moves by up to 1 along its own world direction only.
	static void Moved (LevelBonus1 walls, params Vector3[] directions) {
		// Cubes all start at the origin, so a cube's position dotted with its group's direction is
		// how far it moved, 0 to 1. Removing that part must leave nothing; any move off the
		// direction fails the second assert.
		GameObject[][] groups = { walls.CubesSol, walls.CubesToit, walls.CubesAvant, walls.CubesArriere, walls.CubesGauche, walls.CubesDroite };
		for(int g = 0; g < groups.Length; g++)
			foreach(GameObject cube in groups[g]) {
				float d = Vector3.Dot(cube.transform.position, directions[g]);
				Assert.InRange(d, 0f, 1f);
				Assert.Equal(0f, (cube.transform.position - directions[g] * d).magnitude, 4);
			}
	}

	/// <summary>
	/// Two cubes per group, all at the origin; only the yaw differs between packs.
	/// </summary>
	static LevelBonus1 Walls (string name, float yaw) {
		LevelBonus1 walls = Make<LevelBonus1>(name);
		walls.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
		walls.CubesSol = Many("Sol", 2); walls.CubesToit = Many("Toit", 2);
		walls.CubesAvant = Many("Avant", 2); walls.CubesArriere = Many("Arriere", 2);
		walls.CubesGauche = Many("Gauche", 2); walls.CubesDroite = Many("Droite", 2);
		return walls;
	}

	[Fact]
	public void Level12WallsTakeTheirOrientationFromRotationAndShiftCubesAccordingly () {
		LevelBonus1 south = null, east = null;
		Engine.Load("Level12", () => {
			south = Walls("Pack1", 0f);
			east = Walls("Pack2", -90f);
		});
		Engine.Step(Frame);
		// Yaw 0 reads as South and yaw -90 as East. East's directions are South's turned -90 about
		// y: -forward becomes right and right becomes forward.
		Assert.Equal("South", south.Orientation);
		Moved(south, Vector3.up, -Vector3.up, -Vector3.forward, Vector3.forward, Vector3.right, -Vector3.right);
		Assert.Equal("East", east.Orientation);
		Moved(east, Vector3.up, -Vector3.up, Vector3.right, -Vector3.right, Vector3.forward, -Vector3.forward);
	}

	[Fact]
	public void GlitchesFlickerShowDoublesAndJumpWallsLoseTheirColliderWhenHidden () {
		Glitchs glitch = null;
		GameObject wall = null;
		Engine.Load("Level14", () => {
			glitch = Make("Glitch", typeof(MeshRenderer), typeof(Glitchs)).GetComponent<Glitchs>();
			glitch.transform.position = new Vector3(2f, 0f, 0f);
			glitch.Double = Make("Double");
			glitch.Double.SetActive(false);
			glitch.Casse = Make("Casse");
			glitch.Casse.SetActive(false);
			glitch.Jump = true;
			wall = Make("Mur", typeof(MeshRenderer), typeof(BoxCollider), typeof(GlitchsMurs));
		});
		// a minute of frames: jumps are the rarest glitch (the seeded random gives the first after about 45 s)
		bool hidden = false, shown = false, doubled = false, cracked = false, jumped = false, back = false, wallHidden = false, wallShown = false;
		// 1800 steps of 1/30 s make the minute; each flag records a state seen at least once.
		for(int i = 0; i < 1800; i++) {
			Engine.Step(Frame);
			if(glitch.GetComponent<Renderer>().enabled) shown = true; else hidden = true;
			doubled |= glitch.Double.activeSelf;
			cracked |= glitch.Casse.activeSelf;
			// x above its start of 2 counts as a jump; a later frame back at or below 2 counts as
			// the return.
			if(glitch.transform.position.x > 2f) jumped = true;
			else if(jumped) back = true;
			bool wallOn = wall.GetComponent<Renderer>().enabled;
			// On every frame the wall's collider must be on exactly when its renderer is.
			Assert.Equal(wallOn, wall.GetComponent<Collider>().enabled);
			if(wallOn) wallShown = true; else wallHidden = true;
		}
		Assert.True(hidden && shown && doubled && cracked && jumped && back);
		Assert.True(wallHidden && wallShown);
	}

	[Fact]
	public void LightmapsOfTheSceneAreLoaded () {
		Engine.Load("Level12", () => Make<LightmapLoading>("LightmapLoading"));
		// Level12 lists 49 lightmaps; the name of the last, index 48, begins with the scene's
		// folder.
		Assert.Equal(49, LightmapSettings.lightmaps.Length);
		Assert.Equal("Level12/Lightmap-48_comp_light", LightmapSettings.lightmaps[48].lightmapFar.name);
		// a scene with no baked lightmaps listed clears them
		Engine.Load("Level1", () => Make<LightmapLoading>("LightmapLoading"));
		Assert.Empty(LightmapSettings.lightmaps);
	}

	[Fact]
	public void PSavesANumberedScreenshot () {
		string[] files = { "Image1.png", "Image2.png", "Image3.png" };
		// Images are deleted before the test and again in finally, so files from earlier runs or a
		// failed assert cannot change the result.
		foreach(string file in files) File.Delete(file);
		try {
			Engine.Load("Level1", () => Make<Screenshots>("Screenshots"));
			// Two presses, each followed by 0.5 s, give Image1, Image2 and a counter of 2; the
			// absence of Image3 means each press saves once.
			Engine.Press(KeyCode.P);
			Engine.Run(0.5f);
			Engine.Press(KeyCode.P);
			Engine.Run(0.5f);
			Assert.Equal(2, PlayerPrefs.GetInt("ScreenshotNumber"));
			Assert.True(File.Exists("Image1.png") && File.Exists("Image2.png"));
			Assert.False(File.Exists("Image3.png"));
		} finally {
			foreach(string file in files) File.Delete(file);
		}
	}

	[Fact]
	public void FpsTextFollowsTheFrameRate () {
		TextMesh text = null;
		Engine.Load("Level1", () => {
			FPSF fps = Make<FPSF>("FPS");
			fps.ShowFPS = true;
			fps.Text = text = Make<TextMesh>("FPSText");
		});
		// Three seconds at the default 1/30 step read 30 fps; Run's second argument makes the step
		// 1/60, and the text follows to 60.
		Engine.Run(3f);
		Assert.Equal("30 fps", text.text);
		Engine.Run(3f, 1f / 60f);
		Assert.Equal("60 fps", text.text);
	}

	[Fact]
	public void DebugModeOnAPcBuildLetsTheMouseTurnTheView () {
		Transform pc = null, phone = null;
		Engine.Load("Level1", () => {
			pc = Head("PCHead", true);
			phone = Head("PhoneHead", false);
		});
		Engine.Step(Frame);
		// With PCBuild true the mouse axes turn the head. After one frame yaw is 15 and pitch -30,
		// which eulerAngles reads as 330. The phone head, PCBuild false, keeps the identity
		// rotation.
		Engine.Axis("Mouse X", 1f);
		Engine.Axis("Mouse Y", 2f);
		Engine.Step(Frame);
		Assert.Equal(15f, pc.localEulerAngles.y, 3);
		Assert.Equal(330f, pc.localEulerAngles.x, 3);
		Engine.Run(0.1f);
		Assert.Equal(60f, pc.localEulerAngles.y, 3);
		Assert.Equal(300f, pc.localEulerAngles.x, 3);
		Assert.Equal(Quaternion.identity, phone.rotation);
	}

	static Transform Head (string name, bool pcBuild) {
		GameObject head = Make(name, typeof(MouseLook), typeof(DebugMode));
		// MouseLook is disabled so that only DebugMode can turn the head.
		head.GetComponent<MouseLook>().enabled = false;
		head.GetComponent<DebugMode>().PCBuild = pcBuild;
		return head.transform;
	}

	[Fact]
	public void ObstacleGivesAQuoteWithItsAuthorAndEmitsOneOfItsSounds () {
		Quote quote = Make<Quote>("Wall");
		quote.AllSentences.AddRange(new string[] { "a", "b", "c" });
		quote.AllAuthors.AddRange(new string[] { "A", "B", "C" });
		Sound sound = quote.gameObject.AddComponent<Sound>();
		sound.AllSounds = new AudioClip[] { Clip("Hit1", 1f), Clip("Hit2", 1f) };
		Engine.Step(Frame);
		quote.SetQuote();
		// Sentence and author are picked as a pair: their indexes in the two lists must match.
		Assert.Equal(quote.AllSentences.IndexOf(quote.Sentence), quote.AllAuthors.IndexOf(quote.Author));
		sound.EmitSound();
		// After EmitSound the object's AudioSource is playing a clip taken from AllSounds.
		AudioSource source = quote.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Contains(source.clip, sound.AllSounds);
	}
}
