using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: scene 0 loads "Loading", which loads "Menu". Runs 30 seconds of frames and prints each scene change and,
// whenever it changes, what the menu shows. The game's requests go to DRIFT_SERVER, by default the server stand-in's
// address in README (http://127.0.0.1:8080).
public static class Program {

	public static void Main () {
		if(Environment.GetEnvironmentVariable("DRIFT_SERVER") == null) Environment.SetEnvironmentVariable("DRIFT_SERVER", "http://127.0.0.1:8080");
		Engine.Build(new string[] { "Start", "Loading", "Menu", "MenuShort" }.Concat(Enumerable.Range(1, 16).Select(i => "Cinematic" + i)).Concat(Enumerable.Range(1, 17).Select(i => "Level" + i)).Concat(Enumerable.Range(1, 4).Select(i => "ArchiveLevel" + i)).ToArray());
		Scenes.Register();
		Engine.Load("Start");
		int scenes = 0;
		string shown = "";
		for(int frame = 0; frame < 30 * 30 && !Engine.Quitted; frame++) {
			Engine.Step(1f / 30f);
			if(scenes < Engine.Loaded.Count) {
				for(; scenes < Engine.Loaded.Count; scenes++) Console.WriteLine(string.Format("{0,5:0.0}s  scene {1}", Time.realtimeSinceStartup, Engine.Loaded[scenes]));
				continue;
			}
			string now = MenuShows();
			if(now != shown) Console.WriteLine(string.Format("{0,5:0.0}s  {1}", Time.realtimeSinceStartup, now));
			shown = now;
		}
	}

	// The gun smokes out, the logos fully shown, the buttons up (ready once the gaze can take them), the notification.
	static string MenuShows () {
		if(UnityEngine.Object.FindObjectOfType<Menu>() == null) return "";
		int smokes = 0;
		for(int i = 0; i < 5; i++) if(GameObject.Find("GunSmoke" + i) != null) smokes++;
		string logos = "", buttons = "";
		foreach(string name in new string[] { "TelnoViaLogo", "DriftLogo" })
			if(GameObject.Find(name).GetComponent<Image>().color.a >= 1f) logos += " " + name;
		foreach(string name in new string[] { "Quit", "About", "Play", "Stats", "Settings" }) {
			GameObject button = GameObject.Find(name);
			if(button != null) buttons += " " + name + (button.tag == "UIButton" ? "" : "(appearing)");
		}
		GameObject text = GameObject.Find("NotificationsText");
		string notification = text == null ? "" : text.GetComponent<Text>().text;
		return "menu: gun smoke " + smokes + "/5 | logos:" + (logos == "" ? " -" : logos) + " | buttons:" + (buttons == "" ? " -" : buttons) + " | notification: " + (notification == "" ? "-" : notification);
	}
}
