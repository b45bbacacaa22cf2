/*
 * Loads Cinematic2 with a Walter, his first voice clip and a subtitles field, after first storing
 * the Subtitles choice. A second later the Cinematic2_1 cue is started by name, and the field is
 * read over time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 12: Walter's cues play his voice line and, with subtitles on, start the lines that follow in the scene.
public class WalterTests : HostTest {

	Walter walter;
	Text field;

	void Cinematic2 (int subtitles) {
		PlayerPrefs.SetInt("Subtitles", subtitles);
		Engine.Load("Cinematic2", () => {
			walter = Make<Walter>("Walter");
			walter.Cinematic2_1Voice = Clip("Walter_Cinematic2_1", 3f);
			field = SubtitlesField();
		});
		Engine.Run(1f);
		GameObject.Find("Walter").GetComponent<Walter>().StartCoroutine("Cinematic2_1");
	}

	[Fact]
	public void CueWithSubtitlesPlaysTheVoiceAndShowsItsLinesInTime () {
		Cinematic2(1);
		AudioSource voice = walter.GetComponent<AudioSource>();
		Assert.True(voice.isPlaying);
		Assert.Equal("Walter_Cinematic2_1", voice.clip.name);
		Engine.Run(0.1f);
		Assert.Equal("Sorry left left left I mean Left.", field.text);
		// The line clears once its 3 s voice ends, and the field stays empty for ten more seconds.
		Engine.Run(3f);
		Assert.Equal("", field.text);
		Engine.Run(10f);
		Assert.Equal("", field.text);
	}

	[Fact]
	public void CueWithoutSubtitlesOnlyPlaysTheVoice () {
		Cinematic2(0);
		Assert.True(walter.GetComponent<AudioSource>().isPlaying);
		Engine.Run(5f);
		Assert.True(string.IsNullOrEmpty(field.text));
	}
}
