/*
 * Checks jobs that DOTween animates by building small scenes in Engine.Load callbacks, running
 * them for set spans and reading volumes, clip names, scales, texts, alpha values and the time
 * scale at those marks. Music fills the one shared field with a MusicManager whose clips are named
 * after scenes; the level and cinematic tests then assert with Assert.Same that the same instance
 * survives later loads. Many asserts are ranges because they land mid-tween. Engine.Build lists
 * the scenes a test may load, so a cinematic's final load shows in Engine.Loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Xunit;

// Jobs run by DOTween: 9 music, 18 Cinematic12, 20 Cinematic16, ScreenFade (37) and BulletTrailBehavior (38).
// The gaze is the camera's direction: the tests turn the camera towards what the player looks at.
public class TweenJobsTests : HostTest {

	/// <summary>
	/// Set by Music inside a load callback and read after later loads.
	/// </summary>
	MusicManager music;

	// The MusicManager prefab as a scene holds it: music and victory sources, clips named after the scene they play in.
	void Music () {
		GameObject go = Make("MusicManager", typeof(MusicManager));
		music = go.GetComponent<MusicManager>();
		music.AudioSource1 = Make("AudioSource1", go, typeof(AudioSource)).GetComponent<AudioSource>();
		music.AudioSource1.clip = Clip("Drift", 60f);
		music.VictoryAudioSource = Make("VictoryAudioSource", go, typeof(AudioSource)).GetComponent<AudioSource>();
		music.VictoryAudioSource.clip = Clip("Victory", 3f);
		// Level0 to Level22, so index n holds the clip named Leveln; the Level6 test relies on
		// Level6 and Level7.
		music.MusicLevel = new AudioClip[23];
		for(int i = 0; i < 23; i++) music.MusicLevel[i] = Clip("Level" + i, 60f);
		music.MusicCinematic = new AudioClip[19];
		// Index 0 is a 5 s Menu clip, so the chain to MenuShort at index 18 shows within seconds;
		// the others are 60 s Cinematic1 to Cinematic17.
		for(int i = 0; i < 19; i++) music.MusicCinematic[i] = Clip(i == 0 ? "Menu" : i == 18 ? "MenuShort" : "Cinematic" + i, i == 0 ? 5f : 60f);
		music.Level6Bis = Clip("Level6Bis", 60f);
	}

	[Fact]
	public void MenuMusicFadesInToItsVolumeThenChainsToTheNextClip () {
		Engine.Load("Menu", Music);
		Engine.Step(1f / 30f);
		AudioSource source = music.AudioSource1;
		Assert.Equal("Menu", source.clip.name);
		Assert.True(source.isPlaying);
		Assert.Equal(0f, source.volume);
		// Part way through the fade-in at 1.2 s, at 0.6 by 2.4 s, and by 5.4 s the 5 s Menu clip
		// has ended and MenuShort plays.
		Engine.Run(1.2f);
		Assert.InRange(source.volume, 0.1f, 0.55f);
		Engine.Run(1.2f);
		Assert.Equal(0.6f, source.volume, 3);
		Engine.Run(3f);
		Assert.Equal("MenuShort", source.clip.name);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void MusicKeptIntoLevel6FadesOutSwitchesClipRestartsOnTheFakeLevelAndPlaysVictory () {
		Engine.Load("Menu", Music);
		Engine.Run(1f);
		// Loading Level6 keeps the manager built in the menu, so Music is not called again here.
		Engine.Load("Level6");
		Assert.Same(music, GameObject.Find("MusicManager").GetComponent<MusicManager>());
		AudioSource source = music.AudioSource1;
		music.DirectStart(); // as the level's Bullet does on start
		Engine.Run(2.5f);
		Assert.Equal("Level6", source.clip.name);
		Assert.Equal(0.6f, source.volume, 3);
		// A death reloads the level: the music named after it goes on as it was.
		Engine.Load("Level6");
		music.DirectStart();
		Assert.Equal(0.6f, source.volume, 3);
		music.StartCoroutine("FadeOut"); // Level6's fake-level trigger, then DirectStart with SawFakeLevel set
		// Still Level6 and part way down after 1.1 s; by 2.2 s the clip is Level7 near silence,
		// and 2.5 s later it is back at 0.6.
		Engine.Run(1.1f);
		Assert.Equal("Level6", source.clip.name);
		Assert.InRange(source.volume, 0.05f, 0.5f);
		Engine.Run(1.1f);
		Assert.Equal("Level7", source.clip.name);
		Assert.True(source.volume < 0.05f);
		Engine.Run(2.5f);
		Assert.Equal(0.6f, source.volume, 3);
		// With SawFakeLevel stored, DirectStart switches at once to Level6Bis from silence.
		PlayerPrefs.SetInt("SawFakeLevel", 1);
		music.DirectStart();
		Assert.Equal("Level6Bis", source.clip.name);
		Assert.Equal(0f, source.volume);
		Engine.Run(2.5f);
		Assert.Equal(0.6f, source.volume, 3);
		Assert.False(music.VictoryAudioSource.isPlaying);
		music.Win();
		Assert.True(music.VictoryAudioSource.isPlaying);
	}

	[Fact]
	public void Cinematic12TypesTextsAsPanelsOpenMovesOnWithTheCollidersLookedAtThenLoadsLevel12 () {
		GameObject camera = null;
		Cinematic12 cinematic = null;
		// Both scenes are built so the end of the cinematic can load Level12.
		Engine.Build("Cinematic12", "Level12");
		Engine.Load("Cinematic12", () => {
			Music();
			camera = Make("Camera", typeof(Camera), typeof(Cinematic12));
			cinematic = camera.GetComponent<Cinematic12>();
			cinematic.Camera = camera;
			cinematic.texte1 = Make<Text>("Texte1"); cinematic.texte2 = Make<Text>("Texte2"); cinematic.texte3 = Make<Text>("Texte3");
			cinematic.Image1 = Make("Image1"); cinematic.Image2 = Make("Image2"); cinematic.Image3 = Make("Image3");
			cinematic.Collider1 = Make("Collider1", typeof(BoxCollider));
			cinematic.Collider1.transform.position = new Vector3(-10f, 0f, 0f);
			cinematic.Collider1.SetActive(false);
			cinematic.Collider2 = Make("Collider2", typeof(BoxCollider));
			cinematic.Collider2.transform.position = new Vector3(10f, 0f, 0f);
			cinematic.Collider2.SetActive(false);
			Make("R"); Make("G"); Make("B");
			cinematic.TitreLevelPrefab = Engine.Prefab(Make("TitreLevel"));
		});
		// Copied before running because the colliders are destroyed once looked at; Unity's
		// overloaded == then makes the locals compare equal to null.
		Text texte1 = cinematic.texte1, texte2 = cinematic.texte2, texte3 = cinematic.texte3;
		GameObject collider1 = cinematic.Collider1, collider2 = cinematic.Collider2;
		// At 6.6 s the first panel is scaled to about 3.62, and texte1 holds 1 to 11 characters
		// that begin the opening line, so typing is not yet done.
		Engine.Run(6.6f);
		Assert.Equal(3.619417f, cinematic.Image1.transform.localScale.x, 3);
		Assert.StartsWith(texte1.text, "Mr Squirrel.");
		Assert.InRange(texte1.text.Length, 1, 11);
		Assert.False(collider1.activeSelf);
		// By 12.2 s the line is complete and Collider1 is shown; turning the camera to it destroys
		// it within one frame.
		Engine.Run(5.6f);
		Assert.EndsWith("Look to your left.", texte1.text);
		Assert.True(collider1.activeSelf);
		camera.transform.LookAt(collider1.transform);
		Engine.Step(1f / 30f);
		Assert.True(collider1 == null);
		Engine.Run(1.2f);
		Assert.Equal("", texte1.text);
		Engine.Run(6.5f);
		Assert.EndsWith("I\u2019m over there ⇢", texte2.text);
		Assert.True(collider2.activeSelf);
		// The second target sits on the other side, at x = 10, and is gone 7 s after the camera
		// turns.
		camera.transform.LookAt(collider2.transform);
		Engine.Run(7f);
		Assert.True(collider2 == null);
		Assert.EndsWith("I\u2019ll be back soon.", texte3.text);
		Assert.DoesNotContain("Level12", Engine.Loaded);
		// Level12 has not loaded about 27 s in, but 13 s later it is the latest load and the same
		// MusicManager is found.
		Engine.Run(13f);
		Assert.Equal("Level12", Engine.Loaded[Engine.Loaded.Count - 1]);
		Assert.Same(music, GameObject.Find("MusicManager").GetComponent<MusicManager>());
	}

	[Fact]
	public void Cinematic16OverlayAndTimeScaleFollowAAndTimeTheVoyagePlaysThenMenuLoads () {
		Cinematic16 cinematic = null;
		GameObject a = null, time = null, voyage = null;
		Engine.Build("Cinematic16", "Menu");
		Engine.Load("Cinematic16", () => {
			cinematic = Make("Camera", typeof(Camera), typeof(AudioSource), typeof(Cinematic16)).GetComponent<Cinematic16>();
			Make("Player");
			a = Make("A");
			a.transform.position = new Vector3(1f, 0f, 0f);
			time = Make("Time");
			time.transform.position = new Vector3(1f, 0f, 0f);
			cinematic.time = time;
			cinematic.Door1 = Make("Door1"); cinematic.Door2 = Make("Door2"); cinematic.Door3 = Make("Door3");
			cinematic.Walter = Make("Walter"); cinematic.DeadMan = Make("DeadMan"); cinematic.Ombre = Make("Ombre");
			cinematic.Perso1 = Make("Perso1"); cinematic.Perso2 = Make("Perso2");
			cinematic.Casquette1 = Make("Casquette1"); cinematic.Casquette2 = Make("Casquette2");
			cinematic.Chariot1 = Make("Chariot1"); cinematic.Chariot2 = Make("Chariot2");
			cinematic.Chariot1visu = Make("Chariot1visu"); cinematic.Chariot2visu = Make("Chariot2visu");
			cinematic.Walter.SetActive(false); cinematic.DeadMan.SetActive(false); cinematic.Chariot2visu.SetActive(false);
			cinematic.Animation1 = Make<Animator>("Animation1"); cinematic.Animation2 = Make<Animator>("Animation2");
			cinematic.OverlayColor = Make<Image>("OverlayColor");
			Make("WalterVoice", typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip("Walter_Cinematic16", 60f);
			Make("OVRCameraRig");
			voyage = Make("Voyage", typeof(DOTweenPath));
			DOTweenPath path = voyage.GetComponent<DOTweenPath>();
			// Two waypoints with a 20 s duration; the rig is expected to end at the last one, (0,
			// 50, 200).
			path.wps.Add(new Vector3(0f, 0f, 100f));
			path.wps.Add(new Vector3(0f, 50f, 200f));
			path.duration = 20f;
		});
		Image overlay = cinematic.OverlayColor;
		// At 1 s the voice plays and the overlay is opaque. At 30 s the overlay alpha matches A's
		// x at 0.35, and at 125.5 s the time scale matches Time's x at 0.1.
		Engine.Run(1f);
		Assert.True(GameObject.Find("WalterVoice").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1f, overlay.color.a);
		Engine.Run(29f);
		Assert.True(cinematic.Animation1.GetBool("AnimIsOn"));
		Assert.Equal(0.35f, a.transform.position.x, 3);
		Assert.Equal(0.35f, overlay.color.a, 3);
		Engine.Run(95.5f);
		Assert.True(cinematic.Walter.activeSelf);
		Assert.Equal(0.1f, time.transform.position.x, 3);
		Assert.Equal(0.1f, Time.timeScale, 3);
		// The path is 211.8 long over 20 s: at a tenth of the time scale, 4 s move it about 4.2.
		Transform rig = GameObject.Find("OVRCameraRig").transform;
		float z = rig.position.z;
		Engine.Run(4f);
		Assert.InRange(rig.position.z - z, 3f, 6f);
		// At 222 s the rig is at the last waypoint and the time scale is 1 again; Menu loads
		// within the next 3 s.
		Engine.Run(92.5f);
		Assert.Equal(new Vector3(0f, 50f, 200f), GameObject.Find("OVRCameraRig").transform.position);
		Assert.Equal(1f, Time.timeScale, 3);
		Assert.DoesNotContain("Menu", Engine.Loaded);
		Engine.Run(3f);
		Assert.Equal("Menu", Engine.Loaded[Engine.Loaded.Count - 1]);
	}

	[Fact]
	public void ScreenFadeClearsThePanelThenDisablesIt () {
		Image panel = null;
		// Added to a disabled panel: after 1 s it is enabled at half alpha, and by 2.1 s it is
		// clear and disabled again.
		Engine.Load("Level1", () => {
			panel = Make<Image>("FadePanel");
			panel.enabled = false;
			panel.gameObject.AddComponent<ScreenFade>();
		});
		Engine.Run(1f);
		Assert.True(panel.enabled);
		Assert.Equal(0.5f, panel.color.a, 2);
		Engine.Run(1.1f);
		Assert.Equal(0f, panel.color.a);
		Assert.False(panel.enabled);
	}

	[Fact]
	public void BulletTrailWidensAndDarkensAfterItsBulletsDelay () {
		TrailRenderer trail = null;
		// Named Balle3 in the Menu scene. End width is still 1 at 12.9 s, between 5 and 6 at 14.5
		// s, and 10 with a black material by 16.1 s.
		Engine.Load("Menu", () => {
			trail = Make<TrailRenderer>("Balle3");
			trail.gameObject.AddComponent<BulletTrailBehavior>();
		});
		Engine.Run(12.9f);
		Assert.Equal(1f, trail.endWidth);
		Engine.Run(1.6f);
		Assert.InRange(trail.endWidth, 5f, 6f);
		Engine.Run(1.6f);
		Assert.Equal(10f, trail.endWidth);
		Color color = trail.material.color;
		Assert.True(color.r == 0f && color.g == 0f && color.b == 0f);
	}
}
