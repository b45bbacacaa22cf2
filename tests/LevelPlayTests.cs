/*
 * Plays levels end to end through Bullet on a rig built like the level scene. It then checks
 * flight, slow motion, saved results, high-score tables, the pause menu and scene changes. Level
 * builds the shared scene, runs 0.1 s so the scripts start, and sets the bullet, target and wall
 * fields that the helpers and asserts read. FlyInto and Tap drive input through Engine.Press and
 * frames; scene changes are read from SceneManager or from Engine.Loaded, the scenes loaded in
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 23 to 27 and 29: playing a level with the Bullet on the player's rig, the pause menu, the bonus tables and Level6's fake level.
public class LevelPlayTests : HostTest {

	Bullet bullet;
	GameObject target, wall;

	public LevelPlayTests () { Engine.Build("MenuShort", "Level6", "Level9", "Level16", "Level17", "Cinematic10"); }

	// The level scene as its file holds it: the rig with its Bullet, collider and Rigidbody, the eye camera, the viewer, the gauge,
	// overlay and quote texts, the prefabs Bullet and PauseMenu instantiate, a Target ahead, a quoted wall, the stats Spy.
	// extra adds what a level holds besides. The load wakes everything and the first frames start it.
	void Level (string name, System.Action extra) {
		Engine.Load(name, () => {
			GameObject rig = Make("OVRCameraRig", typeof(Rigidbody), typeof(BoxCollider), typeof(Bullet));
			rig.tag = "Player";
			Make("CenterEyeAnchor", rig, typeof(Camera));
			Make("GvrViewerMain", typeof(GvrViewer));
			bullet = rig.GetComponent<Bullet>();
			bullet.jaugeBackground = Make<Image>("JaugeBackground");
			bullet.jauge = Make<Image>("Jauge");
			bullet.OverlayColor = Make<Image>("OverlayColor");
			bullet.Quote = Make<Text>("Quote");
			bullet.Author = Make<Text>("Author");
			bullet.Trail = Engine.Prefab(Make("Trail"));
			bullet.Trail.tag = "Trail";

			MusicManager music = Engine.Prefab(Make("MusicManager", typeof(MusicManager))).GetComponent<MusicManager>();
			music.AudioSource1 = Make("Music", music.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
			music.AudioSource1.clip = Clip("Menu", 60f);
			music.VictoryAudioSource = Make("Victory", music.gameObject, typeof(AudioSource)).GetComponent<AudioSource>();
			music.VictoryAudioSource.clip = Clip("Victory", 5f);
			// MusicLevel is filled by index with 23 clips; MusicCinematic gets its 19-slot array
			// here.
			music.MusicCinematic = new AudioClip[19];
			for(int i = 0; i < 23; i++) music.MusicLevel[i] = Clip("Level" + i, 60f);
			for(int i = 0; i < 19; i++) music.MusicCinematic[i] = Clip("Cinematic" + i, 60f);
			music.Level6Bis = Clip("Level6Bis", 60f);
			bullet.MusicManagerPrefab = music.gameObject;

			PauseMenu pause = Engine.Prefab(Make("PauseMenu", typeof(PauseMenu))).GetComponent<PauseMenu>();
			pause.Yes = Make("Yes", pause.gameObject, typeof(Text), typeof(BoxCollider));
			pause.No = Make("No", pause.gameObject, typeof(Text), typeof(BoxCollider));
			pause.Yes.transform.localPosition = new Vector3(-1f, 0f, 3f);
			pause.No.transform.localPosition = new Vector3(1f, 0f, 3f);
			// Yes and No get colliders and the UIButton tag so the controller's laser can select
			// them; they sit 3 ahead, one to the left and one to the right.
			pause.Yes.tag = pause.No.tag = "UIButton";
			pause.Continue = Make("Continue", pause.gameObject, typeof(Text));
			pause.Controller = Engine.Prefab(Make("Controller"));
			// The laser hangs off the controller; Choose aims it by turning this transform.
			Make("Laser", pause.Controller).transform.localPosition = new Vector3(0f, -0.6f, 0.3f);
			Make("Wrist", pause.Controller);
			bullet.PauseMenuPrefab = pause.gameObject;

			target = Make("Target", typeof(BoxCollider));
			target.tag = "Target";
			target.transform.position = new Vector3(0f, 0f, 60f);
			wall = Make("Wall", typeof(BoxCollider), typeof(Quote));
			wall.tag = "Wall";
			wall.transform.position = new Vector3(0f, 0f, -60f);
			wall.GetComponent<Quote>().AllSentences.Add("Do or do not.");
			wall.GetComponent<Quote>().AllAuthors.Add("Yoda");
			// Spy is made only if none exists yet, so a second Level call in the same test adds no
			// second one.
			if(GameObject.Find("Spy") == null) Make("Spy", typeof(SendData));
			if(extra != null) extra();
		});
		// 0.1 s of frames lets every script start before the test acts.
		Engine.Run(0.1f);
	}

	// The rig starts a second's flight before the obstacle, a tap launches it, and frames go on until the engine finds the hit
	// (the Bullet turns its collider off at the first one).
	void FlyInto (GameObject obstacle) {
		// Starts 1 + BulletSpeed units before the obstacle: one second of flight at that speed,
		// plus one unit.
		bullet.transform.position = obstacle.transform.position - new Vector3(0f, 0f, 1f + bullet.BulletSpeed);
		Engine.Press(KeyCode.Space);
		// At most 90 frames, three seconds; the loop stops on the frame the collider is turned
		// off, which is the first hit.
		for(int i = 0; i < 90 && bullet.GetComponent<Collider>().enabled; i++) Engine.Step(1f / 30f);
	}

	void Tap (float seconds) {
		Engine.Press(KeyCode.Space);
		Engine.Run(seconds);
	}

	[Fact]
	public void TapLaunchesAlongTheHeadsForwardAndHoldingSlowsTimeWhileTheGaugeDrains () {
		Level("Level9", null);
		// Yawing the eye 90 degrees makes the launch go along +x; after about a second, x is 17 to
		// 18.7 while y and z stay at 0.
		GameObject.Find("CenterEyeAnchor").transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		Tap(1f / 30f);
		Assert.NotNull(GameObject.Find("Trail(Clone)"));
		Engine.Run(1f);
		Vector3 at = bullet.transform.position;
		Assert.InRange(at.x, 17f, 18.7f);
		Assert.InRange(Mathf.Abs(at.y) + Mathf.Abs(at.z), 0f, 0.01f);
		Assert.InRange(bullet.Score, 1054f, 1058f);

		// Holding space for a second brings timeScale near 0.1, shows the gauge, drains it to
		// about 0.85 and records slow-motion time. Releasing restores 1 and hides the gauge within
		// 0.5 s.
		Engine.Hold(KeyCode.Space, true);
		Engine.Run(1f);
		Assert.InRange(Time.timeScale, 0.09f, 0.11f);
		Assert.True(bullet.jauge.enabled);
		Assert.InRange(bullet.jauge.fillAmount, 0.84f, 0.86f);
		Assert.True(PlayerPrefs.GetInt("TotalTimeSlowMotion") > 0);
		Engine.Hold(KeyCode.Space, false);
		Engine.Run(0.5f);
		Assert.Equal(1f, Time.timeScale, 3);
		Assert.False(bullet.jauge.enabled);
	}

	[Fact]
	public void HittingTheTargetCountsTheWinUnlocksAndLoadsTheNextCinematic () {
		// A stored best of 500 is below the winning range, so the win must overwrite it with the
		// new score.
		PlayerPrefs.SetFloat("Level9Score", 500f);
		Level("Level9", null);
		// BonusesTaken is set to 3 before the flight; with it the win is expected to set all five
		// Level9 achievements.
		bullet.BonusesTaken = 3;
		FlyInto(target);
		// A win records the success, unlocks Level10 and ArchiveLevel1, shows the score and plays
		// the victory music; 3.1 s later Cinematic10 is active.
		Assert.Equal(1, PlayerPrefs.GetInt("Level9Success"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level10"));
		Assert.Equal(1, PlayerPrefs.GetInt("ArchiveLevel1"));
		for(int i = 1; i <= 5; i++) Assert.Equal(1, PlayerPrefs.GetInt("Level9Achievement" + i));
		float best = PlayerPrefs.GetFloat("Level9Score");
		Assert.Equal(bullet.Score, best);
		Assert.InRange(best, 12000f, 12780f);
		Assert.Equal("You hit your target ! \n Score : " + best, bullet.Quote.text);
		Assert.True(GameObject.Find("MusicManager").GetComponent<MusicManager>().VictoryAudioSource.isPlaying);
		Engine.Run(3.1f);
		Assert.Equal("Cinematic10", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void HittingAWallCountsTheDeathShowsItsQuoteAndReloadsTheLevel () {
		Level("Level9", null);
		FlyInto(wall);
		Assert.Equal(1, PlayerPrefs.GetInt("Level9Death"));
		Assert.Equal(1, PlayerPrefs.GetInt("WallHit"));
		Assert.True(bullet.Quote.enabled);
		Assert.Equal("Do or do not.", bullet.Quote.text);
		Assert.Equal("Yoda", bullet.Author.text);
		Engine.Run(3.1f);
		// Engine.Loaded holds Level9 twice: the first load and the reload after the death.
		Assert.Equal(new string[] { "Level9", "Level9" }, Engine.Loaded.ToArray());
	}

	[Fact]
	public void BonusScoresEnterTheTopFiveInOrderAndTheBoardShowsThem () {
		// Each table starts full, highest first; the keys read like Level163Score for rank 3 of
		// Level16.
		float[] seeds16 = { 1000f, 800f, 600f, 400f, 200f }, seeds17 = { 30f, 20f, 5f, 3f, 1f };
		for(int i = 0; i < 5; i++) {
			PlayerPrefs.SetFloat("Level16" + (i + 1) + "Score", seeds16[i]);
			PlayerPrefs.SetFloat("Level17" + (i + 1) + "Score", seeds17[i]);
		}
		Level("Level16", null);
		bullet.BonusesTaken = 3;
		FlyInto(wall);
		float score16 = PlayerPrefs.GetFloat("Level163Score");
		// A score between 600 and 800 enters at rank 3: 600 and 400 move to ranks 4 and 5, and 200
		// drops out.
		Assert.InRange(score16, 601f, 620f);
		Assert.Equal("score : " + score16, bullet.Quote.text);
		Assert.Equal(new float[] { 1000f, 800f, score16, 600f, 400f }, Table("Level16"));

		HighScoreLevel17 board = null;
		// The board's Scores and Numeros start hidden; after the death and reload all five must
		// show the table's values.
		System.Action boardInScene = () => {
			board = Make<HighScoreLevel17>("HighScore");
			for(int i = 0; i < 5; i++) {
				board.Scores[i] = Make("Score" + i, board.gameObject, typeof(Text));
				board.Numeros[i] = Make("Numero" + i, board.gameObject, typeof(Text));
				board.Bandes[i] = Make("Bande" + i, board.gameObject);
				board.Scores[i].SetActive(false);
				board.Numeros[i].SetActive(false);
			}
		};
		// A second Level call loads Level17 with the board. Its score, between 5 and 20, also
		// enters third.
		Level("Level17", boardInScene);
		FlyInto(wall);
		float score17 = PlayerPrefs.GetFloat("Level173Score");
		Assert.InRange(score17, 6f, 19f);
		Assert.Equal(new float[] { 30f, 20f, score17, 5f, 3f }, Table("Level17"));
		// 3.1 s reloads Level17, and the further 4 s let the board show its rows.
		Engine.Run(3.1f);
		Assert.Equal("Level17", Engine.Loaded[Engine.Loaded.Count - 1]);
		Engine.Run(4f);
		for(int i = 0; i < 5; i++) {
			Assert.True(board.Scores[i].activeSelf);
			Assert.Equal("" + Table("Level17")[i], board.Scores[i].GetComponent<Text>().text);
		}
	}

	/// <summary>
	/// Reads ranks 1 to 5 of a level's table from PlayerPrefs.
	/// </summary>
	static float[] Table (string level) {
		float[] table = new float[5];
		for(int i = 0; i < 5; i++) table[i] = PlayerPrefs.GetFloat(level + (i + 1) + "Score");
		return table;
	}

	[Fact]
	public void PauseMenuNoResumesAsItWasAndYesGoesToTheShortMenu () {
		Level("Level9", null);
		// Fog and background get distinct values so the No branch can be checked for restoring
		// each one.
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color(0.2f, 0.3f, 0.4f, 1f);
		RenderSettings.fogStartDistance = 5f;
		RenderSettings.fogEndDistance = 40f;
		Camera eye = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();
		eye.backgroundColor = new Color(0.1f, 0.5f, 0.9f, 1f);
		// Half a second of flight first, so the pause interrupts a moving bullet.
		Tap(0.5f);
		// The App button opens the pause menu: time stops, the background goes black and the fog
		// end distance drops to 0.
		Engine.Press("App");
		Engine.Run(0.1f);
		Assert.True(bullet.IsOnPause);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new Color(0f, 0f, 0f), eye.backgroundColor);
		Assert.Equal(0f, RenderSettings.fogEndDistance);

		Choose("No");
		Assert.False(bullet.IsOnPause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Color(0.1f, 0.5f, 0.9f, 1f), eye.backgroundColor);
		Assert.Equal(new Color(0.2f, 0.3f, 0.4f, 1f), RenderSettings.fogColor);
		Assert.True(RenderSettings.fog);
		Assert.Equal(5f, RenderSettings.fogStartDistance);
		Assert.Equal(40f, RenderSettings.fogEndDistance);
		Assert.Null(GameObject.Find("PauseMenu(Clone)"));

		Engine.Press("App");
		Engine.Run(0.1f);
		// Yes reaches MenuShort after about 3 s; 3.2 s covers it.
		Choose("Yes");
		Engine.Run(3.2f);
		Assert.Equal("MenuShort", SceneManager.GetActiveScene().name);
	}

	// Points the controller's laser at a pause menu button, lets the menu see it, then clicks.
	static void Choose (string button) {
		// The 0.1 s before the click lets the menu register the laser on the button; the click
		// then acts on that button.
		GameObject.Find("Laser").transform.LookAt(GameObject.Find(button).transform);
		Engine.Run(0.1f);
		Engine.Press("Click");
		Engine.Run(0.1f);
	}

	[Fact]
	public void Level6FakeLevelPausesCuesWalterMovesThePlayerOnAndALaterStartBeginsThere () {
		Walter walter = null;
		Level("Level6", () => {
			walter = Make<Walter>("Walter");
			walter.Level6Voice = Clip("Walter_Level6", 8f);
			Trigger(Make("FakeLevel", typeof(Level6)), 0f, 0f, 10f);
		});
		Tap(0.8f); // the flight reaches the trigger at about 0.55 s
		// Reaching the fake level records it, removes the trail, pauses the bullet and starts the
		// Level6 voice on the Walter object.
		Assert.Equal(1, PlayerPrefs.GetInt("SawFakeLevel"));
		Assert.Null(GameObject.Find("Trail(Clone)"));
		Assert.True(bullet.IsOnPause);
		Assert.True(walter.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Walter_Level6", walter.GetComponent<AudioSource>().clip.name);
		// 6.5 s later the pause ends and speed is 20. The music has switched to Level6Bis, and the
		// rig is at x 5, y 4, moving on in z.
		Engine.Run(6.5f);
		Assert.False(bullet.IsOnPause);
		Assert.Equal(20f, bullet.BulletSpeed);
		Assert.Equal("Level6Bis", GameObject.Find("MusicManager").GetComponent<MusicManager>().AudioSource1.clip.name);
		Vector3 at = bullet.transform.position;
		Assert.Equal(5f, at.x, 3);
		Assert.Equal(4f, at.y, 3);
		Assert.InRange(at.z, 24.5f, 40f);

		// After a plain reload the same bullet is checked: it starts at (5.33, 4.42, 13.87), past
		// the trigger at z 10, still at speed 20.
		Engine.Load("Level6");
		Engine.Run(0.1f);
		Assert.Equal(new Vector3(5.33f, 4.42f, 13.87f), bullet.transform.position);
		Assert.Equal(20f, bullet.BulletSpeed);
	}
}
