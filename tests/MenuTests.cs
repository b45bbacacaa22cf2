/*
 * Runs the boot scenes and the menu scene frame by frame through Engine, and reads tags, scales,
 * alpha values and active flags to check what the player sees over time. OpenMenu builds the scene
 * and caches every Transform by name before anything is hidden, so Get can still reach objects
 * that later go inactive. Until steps fixed frames against a condition, Look aims the Laser and
 * steps one frame so the gaze updates, and Click chains Look with a key press, one frame and half
 * a second of run time. The shared slowest field records the lowest Time.timeScale that Until saw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1-5: the start and the menu, in the scenes the example builds (example/Scenes.cs), through Menu as the game joins
// it. The gaze is Menu's ray along its Laser's forward: a test aims it by turning the Laser toward a button.
public class MenuTests : HostTest {

	/// <summary>
	/// Fixed step for every frame the helpers take; at this size, Until's cap of 3000 steps is 100
	/// s of stepping.
	/// </summary>
	const float Frame = 1f / 30f;
	/// <summary>
	/// Filled by OpenMenu; on duplicate names the first Transform found wins.
	/// </summary>
	Dictionary<string, GameObject> objects;
	Menu menu;
	/// <summary>
	/// Starts at 0 and only Mathf.Min updates it, so a test that reads it must set it to 1 first,
	/// as the intro test does.
	/// </summary>
	float slowest;

	// Builds the menu scene and keeps its objects by name (the menu hides most of them, and hidden ones are not found).
	void OpenMenu () {
		// A new map on each call, so after a second OpenMenu, Get returns the new scene's objects
		// and not destroyed ones.
		objects = new Dictionary<string, GameObject>();
		Engine.Load("Menu", () => {
			Scenes.MenuScene();
			// Runs in the load callback right after the scene is built, before Menu hides
			// anything; FindObjectsOfType skips inactive objects.
			foreach(Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
				if(!objects.ContainsKey(t.name)) objects[t.name] = t.gameObject;
		});
		// Reads the map filled in the callback, so the callback must have run by the time Load
		// returns, or this lookup throws KeyNotFoundException.
		menu = objects["Menu"].GetComponent<Menu>();
	}

	/// <summary>
	/// Throws KeyNotFoundException for a name that was not active when the scene was built.
	/// </summary>
	GameObject Get (string name) { return objects[name]; }

	// Steps frames until the condition holds and gives the scaled time then; keeps the slowest time scale seen.
	float Until (Func<bool> condition) {
		// The condition is checked before each step, so one that already holds costs no frame;
		// after 3000 frames the assert below fails the test.
		for(int i = 0; i < 3000 && !condition(); i++) {
			Engine.Step(Frame);
			slowest = Mathf.Min(slowest, Time.timeScale);
		}
		Assert.True(condition());
		// Time.time advances with the time scale, so the intro times asserted below are scaled
		// seconds.
		return Time.time;
	}

	/// <summary>
	/// The intro test sees Settings take this tag at about 14.4 s, after Quit appears at 13 s.
	/// </summary>
	void Ready () { Until(() => Get("Settings").tag == "UIButton"); }

	void Look (string name) {
		// The single step lets Menu see the new target before the caller checks tags or scales.
		menu.Laser.LookAt(Get(name).transform.position);
		Engine.Step(Frame);
	}

	// Gazes at the button, then clicks it (Space, "Mouse0" or the controller's "Click"), then lets the click guard pass.
	void Click (string name, string button = "Space") {
		Look(name);
		Engine.Press(button);
		Engine.Step(Frame);
		Engine.Run(0.5f);
	}

	[Fact]
	public void BootLoadsLoadingWhichShowsACharacterSpinsTheLoaderAndLoadsTheMenuAfterASecond () {
		// Booting from Start: after one frame Loading is loaded too, at 0.9 s only those two are
		// loaded, and by 1.1 s Menu is the third.
		Scenes.Register();
		Engine.Load("Start");
		Engine.Step(Frame);
		Assert.Equal(new string[] { "Start", "Loading" }, Engine.Loaded);
		Engine.Run(0.5f);
		Assert.NotNull(GameObject.Find("Perso(Clone)"));
		// After about half a second of spinning, the Loader's z angle lies between 110 and 135
		// degrees.
		Assert.InRange(GameObject.Find("Loader").transform.localEulerAngles.z, 110f, 135f);
		Engine.Run(0.4f);
		Assert.Equal(2, Engine.Loaded.Count);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Engine.Loaded[2]);

		// A fresh engine with Loading alone, where Escape quits within one frame.
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Loading");
		Engine.Press(KeyCode.Escape);
		Engine.Step(Frame);
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void IntroShowsGunSmokesAndLogosInTimeWithSlowMotionPulsesThenTheMenuButtons () {
		OpenMenu();
		Engine.Step(Frame);
		for(int i = 0; i < 5; i++) Assert.False(Get("GunSmoke" + i).activeSelf);
		Assert.Equal(0f, menu.TelnoViaLogo.color.a);
		Assert.Equal(0f, menu.DriftLogo.color.a);
		Assert.False(Get("Quit").activeSelf);
		AudioSource music = GameObject.Find("MusicManager").GetComponent<MusicManager>().AudioSource1;
		Assert.True(music.isPlaying);
		Assert.Equal("Menu", music.clip.name);

		// The field starts at 0, so it is reset here; the asserts below expect the lowest scale to
		// be near 0.2.
		slowest = 1f;
		// Expected scaled times in seconds for GunSmoke0 to GunSmoke4; each check allows up to 0.2
		// s after them.
		float[] smokes = { 3.4f, 4f, 6f, 11f, 11.5f };
		// Until runs each lambda before the loop moves on, so every check reads its own smoke even
		// though i is captured.
		for(int i = 0; i < 3; i++) Assert.InRange(Until(() => Get("GunSmoke" + i).activeSelf), smokes[i], smokes[i] + 0.2f);
		Assert.InRange(music.volume, 0.59f, 0.6f);
		Assert.InRange(Until(() => menu.TelnoViaLogo.color.a >= 1f), 6.1f, 6.3f);
		Assert.Equal(0f, menu.DriftLogo.color.a);
		// The Drift logo finishes fading in only after the TelnoVia one, between 8.85 and 9.1 s.
		Assert.InRange(Until(() => menu.DriftLogo.color.a >= 1f), 8.85f, 9.1f);
		for(int i = 3; i < 5; i++) Assert.InRange(Until(() => Get("GunSmoke" + i).activeSelf), smokes[i], smokes[i] + 0.2f);
		// Slow-motion pulses drop the time scale to about 0.2, and by the last smoke it is back at
		// 1.
		Assert.InRange(slowest, 0.19f, 0.21f);
		Assert.Equal(1f, Time.timeScale);

		// Buttons show at 13 s but only take input once tagged, about 1.4 s later.
		Assert.InRange(Until(() => Get("Quit").activeSelf), 13f, 13.1f);
		Assert.Equal("Untagged", Get("Settings").tag);
		Assert.InRange(Until(() => Get("Settings").tag == "UIButton"), 14.4f, 14.5f);
		// Exactly five objects carry the tag, and each of the named buttons rests at scale 0.08.
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("UIButton").Length);
		foreach(string name in new string[] { "Quit", "About", "Play", "Stats", "Settings" }) {
			Assert.Equal("UIButton", Get(name).tag);
			Assert.Equal(0.08f, Get(name).transform.localScale.x, 3);
		}
	}

	[Fact]
	public void GazeGrowsAButtonAndMakesItActiveClickHidesTheNotificationAndQuitQuits () {
		OpenMenu();
		Engine.Step(Frame);
		// Starting Menu's ShowNotification coroutine by name tags the Notifications button without
		// any server reply.
		menu.StartCoroutine("ShowNotification");
		Ready();
		Until(() => Get("Notifications").tag == "UIButton");
		// Gazing tags a button UIButtonActive, and 0.6 s later it has grown from 0.08 to 0.11;
		// looking away resets both its tag and its scale at once.
		Look("About");
		Assert.Equal("UIButtonActive", Get("About").tag);
		Engine.Run(0.6f);
		Assert.Equal(0.11f, Get("About").transform.localScale.x, 3);
		Look("Play");
		Assert.Equal("UIButton", Get("About").tag);
		Assert.Equal(0.08f, Get("About").transform.localScale.x, 3);
		Assert.Equal("UIButtonActive", Get("Play").tag);

		Click("Notifications", "Mouse0");
		// GameObject.Find only finds active objects, so null means the pop-up is gone, while Play
		// stays shown.
		Assert.Null(GameObject.Find("Notifications"));
		Assert.True(Get("Play").activeSelf);
		Click("Quit", "Click");
		Assert.True(Engine.Quitted);
	}

	[Theory]
	[InlineData("About", "AboutBack", "Zenmelia")]
	[InlineData("Play", "LevelsBack", "Level15")]
	[InlineData("Stats", "StatsBack", "StatLooses21")]
	public void ClickOnTheActiveButtonOpensItsPanelAndBackReturnsToTheMenu (string button, string back, string item) {
		// Each row names a menu button, its panel's Back button, and one object shown only in that
		// panel.
		OpenMenu();
		Ready();
		Click(button);
		// The panel takes input once its Back button is tagged, the same rule Ready applies to
		// Settings.
		Until(() => Get(back).tag == "UIButton");
		Assert.True(Get(item).activeSelf);
		Assert.False(Get("Quit").activeSelf);
		Click(back, "Mouse0");
		Ready();
		// An extra second lets the panel finish closing before its objects are checked as hidden.
		Engine.Run(1f);
		Assert.False(Get(item).activeSelf);
		Assert.False(Get(back).activeSelf);
		Assert.True(Get("Quit").activeSelf);
	}

	[Fact]
	public void SubtitlesSettingStoresTheChoiceMovesTheOutlineAndTheNextMenuShowsIt () {
		OpenMenu();
		Ready();
		Click("Settings");
		Until(() => Get("EnglishSubtitles").tag == "UIButton");
		// The Outline marks the chosen setting; with nothing stored, it is on NoSubtitles.
		Outline none = Get("NoSubtitles").GetComponent<Outline>(), english = Get("EnglishSubtitles").GetComponent<Outline>();
		Assert.True(none.enabled && !english.enabled);
		Click("EnglishSubtitles");
		// The choice is stored in PlayerPrefs under Subtitles: 1 for English, 0 for none.
		Assert.Equal(1, PlayerPrefs.GetInt("Subtitles"));
		Assert.True(english.enabled && !none.enabled);
		Click("NoSubtitles");
		Assert.Equal(0, PlayerPrefs.GetInt("Subtitles"));
		Assert.True(none.enabled && !english.enabled);
		// Leaves English chosen so the reopened menu below has a stored 1 to show.
		Click("EnglishSubtitles");

		// A second OpenMenu builds a fresh scene and a fresh map, and one frame later the outlines
		// match the stored value.
		OpenMenu();
		Engine.Step(Frame);
		Assert.True(Get("EnglishSubtitles").GetComponent<Outline>().enabled);
		Assert.False(Get("NoSubtitles").GetComponent<Outline>().enabled);
	}

	[Theory]
	[InlineData("Level1", "Cinematic1")]
	[InlineData("BonusLevel1", "Level16")]
	[InlineData("ArchiveLevel1", "ArchiveLevel1")]
	[InlineData("Level2", null)]
	public void UnlockedLevelButtonFadesOutAndLoadsItsSceneALockedOneDoesNothing (string button, string scene) {
		// Lists the scenes a click may load; the locked Level2 row expects no load at all.
		Engine.Build("Menu", "Cinematic1", "Level16", "ArchiveLevel1");
		// Unlocks the bonus and archive levels through flags named after their buttons; Level1 is
		// open with no flag, and Level2 stays locked.
		PlayerPrefs.SetInt("BonusLevel1", 1);
		PlayerPrefs.SetInt("ArchiveLevel1", 1);
		OpenMenu();
		Ready();
		Click("Play");
		Until(() => Get(button).tag == "UIButton");
		Click(button);
		Engine.Run(1f);
		// Locked button: after four seconds nothing more has loaded, and both the button and the
		// Laser remain active.
		if(scene == null) {
			Engine.Run(3f);
			Assert.Equal(new string[] { "Menu" }, Engine.Loaded);
			Assert.True(Get(button).activeSelf && menu.Laser.gameObject.activeSelf);
			return;
		}
		// Unlocked: during the fade the Laser is hidden and the background is between dark and
		// light. The scene is not yet loaded 1.5 s after the key press, and is loaded by 2.1 s.
		Assert.False(menu.Laser.gameObject.activeSelf);
		Assert.InRange(menu.Camera.GetComponent<Camera>().backgroundColor.r, 0.1f, 0.9f);
		Assert.Equal(1, Engine.Loaded.Count);
		Engine.Run(0.6f);
		Assert.Equal(new string[] { "Menu", scene }, Engine.Loaded);
	}
}
