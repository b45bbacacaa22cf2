/*
 * Builds menu and cinematic scenes from the objects their scripts look up by name. Each test sets
 * PlayerPrefs as a returning or new player would have them, then reads the texts and checks which
 * objects remain. LevelButtons, Subtitles and Title each wrap an Engine.Load with the needed
 * objects; buttons and titles also step one frame so the scripts run. Find and Shown then look
 * objects up by path, and Find gives null for removed objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 6, 7, 11, 13: what the player reads in the menu (level buttons, stats) and in the cinematics (subtitles, titles).
public class MenuDataTests : HostTest {

	// The menu's level buttons, each with its lock and its score panel, and the Archives heading.
	static void LevelButtons () {
		Engine.Load("Menu", () => {
			// Level and archive buttons get one score slot; the bonus buttons below get five, one
			// per rank.
			foreach(string name in new string[] { "Level1", "Level3", "Level5", "ArchiveLevel1", "ArchiveLevel2", "ArchiveLevel3", "ArchiveLevel4" })
				Button(name, "Score");
			Button("BonusLevel1", "Score1", "Score2", "Score3", "Score4", "Score5");
			Button("BonusLevel2", "Score1", "Score2", "Score3", "Score4", "Score5");
			Make("Archives");
		});
		Engine.Step(1f / 30f);
	}

	static void Button (string name, params string[] scores) {
		// Each button has LaunchLevel and the children the script keeps or removes: LockedImage,
		// Locker and a Panel holding the named score Texts.
		GameObject button = Make(name, typeof(LaunchLevel));
		Make("LockedImage", button);
		Make("Locker", button);
		GameObject panel = Make("Panel", button);
		foreach(string score in scores) Make(score, panel, typeof(Text));
	}

	static Transform Find (string path) {
		GameObject go = GameObject.Find(path);
		// Returning null for a removed object lets asserts check removal without a null reference.
		return go == null ? null : go.transform;
	}

	static string Shown (string path) { return Find(path).GetComponent<Text>().text; }

	[Fact]
	public void UnlockedButtonsShowTheirScoresAndLoseTheirLocks () {
		// Level3 is unlocked with a score, BonusLevel1 is earned with a table from 500 down to
		// 100, and ArchiveLevel1 is earned; Level1 is open with no key set.
		PlayerPrefs.SetInt("Level3", 1);
		PlayerPrefs.SetFloat("Level3Score", 912.5f);
		PlayerPrefs.SetInt("BonusLevel1", 1);
		for(int i = 1; i <= 5; i++) PlayerPrefs.SetFloat("Level16" + i + "Score", 600 - 100 * i);
		PlayerPrefs.SetInt("ArchiveLevel1", 1);
		LevelButtons();

		Assert.True(Find("Level1").GetComponent<LaunchLevel>().Unlocked);
		Assert.Equal("Score : 0", Shown("Level1/Panel/Score"));
		Assert.True(Find("Level3").GetComponent<LaunchLevel>().Unlocked);
		Assert.Equal("Score : 912.5", Shown("Level3/Panel/Score"));
		Assert.Null(Find("Level3/LockedImage"));
		Assert.Null(Find("Level3/Locker"));
		for(int i = 1; i <= 5; i++) Assert.Equal("" + (600 - 100 * i), Shown("BonusLevel1/Panel/Score" + i));
		// One earned archive keeps the Archives heading, and ArchiveLevel2, not earned, keeps its
		// lock.
		Assert.NotNull(Find("Archives"));
		Assert.NotNull(Find("ArchiveLevel1/Panel/Score"));
		Assert.NotNull(Find("ArchiveLevel2/Locker"));
	}

	// A new player: a locked level keeps its lock and loses its score panel; bonus and archive buttons not earned go.
	[Fact]
	public void LockedButtonsStayLockedAndUnearnedOnesAreRemoved () {
		LevelButtons();

		Assert.False(Find("Level5").GetComponent<LaunchLevel>().Unlocked);
		Assert.Null(Find("Level5/Panel"));
		Assert.NotNull(Find("Level5/LockedImage"));
		// Level1, open by default, keeps its score panel even for a new player.
		Assert.NotNull(Find("Level1/Panel/Score"));
		foreach(string name in new string[] { "BonusLevel1", "BonusLevel2", "Archives", "ArchiveLevel1", "ArchiveLevel2", "ArchiveLevel3", "ArchiveLevel4" })
			Assert.Null(Find(name));
	}

	[Fact]
	public void StatsShowTotalsPerLevelCountsAchievementsAndPerfection () {
		// Wins: Level1's 3 and Level15's 1 make 4. Losses in the total are Level4's 2 and
		// ArchiveLevel2's 1, so 3; Level16's 5 shows only in its own row. 4 out of 7 gives 57.1%.
		PlayerPrefs.SetInt("Level1Success", 3);
		PlayerPrefs.SetInt("Level15Success", 1);
		PlayerPrefs.SetInt("Level4Death", 2);
		PlayerPrefs.SetInt("ArchiveLevel2Death", 1);
		PlayerPrefs.SetInt("Level16Death", 5);
		PlayerPrefs.SetInt("Level3", 1);
		PlayerPrefs.SetFloat("Level3Score", 912.5f);
		PlayerPrefs.SetInt("FauxMurHit", 2);
		PlayerPrefs.SetInt("WallHit", 5);
		PlayerPrefs.SetInt("PersoHit", 1);
		PlayerPrefs.SetInt("TotalBonus", 4);
		// 125 minutes show as 2h 05, and 754 shows as 1m 15.
		PlayerPrefs.SetInt("TotalTimePlayingInMinutes", 125);
		PlayerPrefs.SetInt("TotalTimeSlowMotion", 754);
		PlayerPrefs.SetInt("Level1Achievement1", 1);
		PlayerPrefs.SetInt("Level2Achievement3", 1);
		PlayerPrefs.SetInt("ArchiveLevel4Achievement5", 1);
		Achievement stats = null;
		// The stats panel as the inspector wires it: a Text per field, hidden achievement badges, 21 rows of wins and losses.
		Engine.Load("Menu", () => {
			stats = Make<Achievement>("Stats");
			// Fills each public field declared on Achievement by its type: Text fields get a Text,
			// and GameObject fields get an inactive badge named after the field. Other fields,
			// such as the row arrays, are filled below.
			foreach(FieldInfo field in typeof(Achievement).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if(field.FieldType == typeof(Text)) field.SetValue(stats, Make<Text>(field.Name));
				if(field.FieldType != typeof(GameObject)) continue;
				GameObject badge = Make(field.Name);
				badge.SetActive(false);
				field.SetValue(stats, badge);
			}
			// 21 rows; the asserts place Level1 at 0, Level4 at 3, Level15 at 14, ArchiveLevel2 at
			// 16 and Level16 at 19.
			for(int i = 0; i < 21; i++) {
				stats.AllWins[i] = Make<Text>("Wins" + i);
				stats.AllLosses[i] = Make<Text>("Losses" + i);
			}
		});
		Engine.Step(1f / 30f);

		Assert.Equal("4 Wins", stats.TotalWins.text);
		Assert.Equal("3 Fails", stats.TotalLosses.text);
		Assert.Equal("Success rate : 57.1%", stats.Ratio.text);
		Assert.Equal("2h 05 Playing", stats.TotalTimePlaying.text);
		Assert.Equal("1m 15 In slow motion", stats.TotalSlowMoTime.text);
		Assert.Equal("5 Walls hit", stats.TotalWalls.text);
		Assert.Equal("1 Characters shot", stats.TotalCharacters.text);
		Assert.Equal("2 Escape attempt", stats.TotalEscapes.text);
		Assert.Equal("4 Bonuses taken", stats.TotalBonusesTaken.text);
		Assert.Equal("3", stats.AllWins[0].text);
		Assert.Equal("1", stats.AllWins[14].text);
		Assert.Equal("2", stats.AllLosses[3].text);
		Assert.Equal("1", stats.AllLosses[16].text);
		Assert.Equal("5", stats.AllLosses[19].text);
		Assert.Equal("Score : 912.5", stats.Level3Score.text);
		// Level5 has no stored score, so its text stays empty rather than reading Score : 0.
		Assert.Equal("", stats.Level5Score.text);
		Assert.True(stats.Level2Achievement3.activeSelf);
		Assert.True(stats.ArchiveLevel4Achievement5.activeSelf);
		Assert.False(stats.Level1Achievement1.activeSelf);
		// two badges, and five points each for winning Level1 and Level15
		Assert.Equal("Perfection : 12/100", stats.Perfection.text);
	}

	Text Subtitles (int setting) {
		// 1 turns subtitles on and 0 off; SubtitlesField builds the Subtitles component and its
		// Text inside the load.
		PlayerPrefs.SetInt("Subtitles", setting);
		Text field = null;
		Engine.Load("Cinematic1", () => field = SubtitlesField());
		return field;
	}

	[Fact]
	public void SubtitlesOnShowTheSceneLinesInTime () {
		Text field = Subtitles(1);
		// The first line appears between 6.9 s and 7.2 s, the next by 9.2 s and the last by 56.2
		// s; the field is empty again by 62.2 s.
		Engine.Run(6.9f);
		Assert.Equal("", field.text);
		Engine.Run(0.3f);
		Assert.Equal("Hummm, is someone here?", field.text);
		Engine.Run(2f);
		Assert.Equal("What? What are you saying?", field.text);
		Engine.Run(47f);
		Assert.Equal("And by the way... my name Is Walter", field.text);
		Engine.Run(6f);
		Assert.Equal("", field.text);
	}

	[Fact]
	public void SubtitlesOffShowNothing () {
		Text field = Subtitles(0);
		// Checked at the same times when lines show with subtitles on.
		Engine.Run(7.2f);
		Assert.Equal("", field.text);
		Engine.Run(49f);
		Assert.Equal("", field.text);
	}

	// The title card: the level number on it, the level's name on its LevelTitle child.
	Text[] Title (string scene) {
		Text[] texts = new Text[2];
		Engine.Load(scene, () => {
			texts[0] = Make<Text>("TitreLevel");
			texts[1] = Make("LevelTitle", texts[0].gameObject, typeof(Text)).GetComponent<Text>();
			// LEVELTITLE is added after both texts exist, so its LevelTitle child is already there
			// when it starts.
			texts[0].gameObject.AddComponent<LEVELTITLE>();
		});
		Engine.Step(1f / 30f);
		return texts;
	}

	[Fact]
	public void TitleShowsTheCinematicsLevelNumberAndName () {
		Text[] title = Title("Cinematic4");
		// For both scenes the number shown matches the digits in the scene's name.
		Assert.Equal("4", title[0].text);
		Assert.Equal("Making Choices", title[1].text);
		title = Title("Cinematic15");
		Assert.Equal("15", title[0].text);
		Assert.Equal("Downloading your Brain", title[1].text);
	}

	[Fact]
	public void Cinematic9TitleGlitchesThenSettles () {
		Text[] title = Title("Cinematic9");
		// Cinematic9 shows the proper name at first, a fixed scrambled string at about 0.65 s,
		// another at about 1.05 s, then the name again by about 2 s.
		Engine.Run(0.2f);
		Assert.Equal("9", title[0].text);
		Assert.Equal("Taking Risks", title[1].text);
		Engine.Run(0.45f);
		Assert.Equal("TaÜÀo‡ R)zÃ6", title[1].text);
		Engine.Run(0.4f);
		Assert.Equal("5VqÑºØ ±î°?≤", title[1].text);
		Engine.Run(1f);
		Assert.Equal("Taking Risks", title[1].text);
	}
}
