using UnityEngine;
using UnityEngine.UI;

// The scenes of the start as their scene files would hold them: scene 0 ("Start", with the Load script), "Loading" and
// "Menu". The example registers them; the tests compile this file too (tests/Drift.Tests.csproj) and build them.
public static class Scenes {

	static int slots;

	public static void Register () {
		Engine.Scene("Start", StartScene);
		Engine.Scene("Loading", LoadingScene);
		Engine.Scene("Menu", MenuScene);
	}

	public static void StartScene () {
		new GameObject("Load").AddComponent<Load>();
	}

	// Loading, its spinning Loader and one character prefab (the inspector sizes Persos to the scene's characters).
	public static void LoadingScene () {
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.Loader = new GameObject("Loader");
		GameObject perso = Engine.Prefab(new GameObject("Perso"));
		perso.AddComponent<PersoBehavior>();
		loading.Persos = new GameObject[] { perso };
	}

	// The menu: everything Menu and Notifications find by name, the gaze buttons, the MusicManager prefab, the laser.
	public static void MenuScene () {
		slots = 0;
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>().backgroundColor = Color.white;
		new GameObject("GvrViewerMain").AddComponent<GvrViewer>();
		new GameObject("AudioSource2").AddComponent<AudioSource>();
		for(int i = 0; i < 5; i++) new GameObject("GunSmoke" + i);
		foreach(string name in new string[] { "Quit", "About", "Play", "Stats", "Settings", "AboutBack", "StatsBack", "SettingsBack", "LevelsBack" })
			Button(name);
		Button("NoSubtitles").AddComponent<Outline>().enabled = false;
		Button("EnglishSubtitles").AddComponent<Outline>().enabled = false;
		Child("NotificationsText", Button("Notifications")).AddComponent<Text>();
		for(int i = 1; i <= 15; i++) Level("Level" + i, "Score");
		for(int i = 1; i <= 4; i++) Level("ArchiveLevel" + i, "Score");
		for(int i = 1; i <= 2; i++) Level("BonusLevel" + i, "Score1", "Score2", "Score3", "Score4", "Score5");
		foreach(string name in new string[] { "Subtitles", "TelnoViaText", "Cynovel", "Ixletra", "Obvarel", "Zenmelia", "Perfection", "TotalWins", "TotalLosses", "Ratio", "TotalTime", "SlowMoTime", "BonusesTaken", "CharactersShot", "WallsHit", "EscapeAttempt", "BackgroundStats1", "BackgroundStats2", "BackgroundStats3", "BackgroundStats4", "GlobalTitle", "StatsTitle", "LevelTitle", "LevelTitle2", "Archives", "WinsTitle", "LossesTitle" })
			new GameObject(name);

		GameObject go = new GameObject("Menu");
		go.AddComponent<AudioSource>();
		Menu menu = go.AddComponent<Menu>();
		go.AddComponent<Notifications>();
		menu.Camera = camera;
		menu.MusicManagerPrefab = MusicManagerPrefab();
		menu.TelnoViaLogo = new GameObject("TelnoViaLogo").AddComponent<Image>();
		menu.DriftLogo = new GameObject("DriftLogo").AddComponent<Image>();
		menu.Laser = Child("Laser", camera).transform;
		menu.Laser.gameObject.SetActive(false);
		menu.Wrist = new GameObject("Wrist");
		menu.Wrist.SetActive(false);
		menu.StatTitle = Row("StatTitle");
		menu.StatWins = Row("StatWins");
		menu.StatLooses = Row("StatLooses");
	}

	// A gaze button: a box at its own place on a wall 10 m ahead, at scale 0 until the menu shows it.
	static GameObject Button (string name) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(slots % 8 * 3f - 10.5f, slots / 8 * 3f - 6f, 10f);
		go.transform.localScale = Vector3.zero;
		go.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 1f);
		go.AddComponent<AudioSource>();
		slots++;
		return go;
	}

	// A level button (LaunchLevel) with its lock and its score panel.
	static void Level (string name, params string[] scores) {
		GameObject button = Button(name);
		button.AddComponent<LaunchLevel>();
		if(scores.Length == 1) {
			Child("LockedImage", button);
			Child("Locker", button);
		}
		GameObject panel = Child("Panel", button);
		foreach(string score in scores) Child(score, panel).AddComponent<Text>();
	}

	static GameObject Child (string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	// The stats table's 22 rows (the menu shows rows 1 to 21).
	static GameObject[] Row (string name) {
		GameObject[] row = new GameObject[22];
		for(int i = 0; i < row.Length; i++) row[i] = new GameObject(name + i);
		return row;
	}

	// The MusicManager prefab: music source, victory source, and clips named after the scene they play in.
	static GameObject MusicManagerPrefab () {
		GameObject go = Engine.Prefab(new GameObject("MusicManager"));
		MusicManager music = go.AddComponent<MusicManager>();
		music.AudioSource1 = Child("AudioSource1", go).AddComponent<AudioSource>();
		music.AudioSource1.clip = Clip("Drift");
		music.VictoryAudioSource = Child("VictoryAudioSource", go).AddComponent<AudioSource>();
		music.VictoryAudioSource.clip = Clip("Victory");
		music.MusicLevel = new AudioClip[23];
		for(int i = 0; i < 23; i++) music.MusicLevel[i] = Clip(i >= 18 && i <= 21 ? "ArchiveLevel" + (i - 17) : "Level" + i);
		music.MusicCinematic = new AudioClip[19];
		for(int i = 0; i < 19; i++) music.MusicCinematic[i] = Clip(i == 0 ? "Menu" : i == 18 ? "MenuShort" : "Cinematic" + i);
		music.Level6Bis = Clip("Level6Bis");
		return go;
	}

	static AudioClip Clip (string name) { return AudioClip.Create(name, 90000, 1, 1000, false); }
}
