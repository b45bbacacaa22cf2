    /*
     * Fills a statistics and achievements screen once, when the component starts, using values
     * saved in Unity's PlayerPrefs. Start reads per-level win, death and score counters and
     * several game-wide counters, and turns them into label text. It sums wins and deaths into
     * totals and a success rate. It then activates each achievement object whose saved flag is
     * positive, counting them, plus two level clears worth 5 each, into a score out of 100. All
     * lasting state lives in PlayerPrefs; the three private floats only carry totals within Start,
     * and every inspector slot Start touches must be assigned.
     */
    using UnityEngine;

/// <summary>
/// Unity calls Start once, before the component's first frame update, so every label reflects the
/// saved values at that moment and is not refreshed if PlayerPrefs changes while the screen stays
/// open.
/// </summary>
public class Achievement : MonoBehaviour {

	/// <summary>
	/// Score labels for the fifteen regular levels and four archive levels; each is written only
	/// when its saved score is above zero, otherwise it keeps the text it was given in the scene.
	/// </summary>
	public UnityEngine.UI.Text Level1Score;
	public UnityEngine.UI.Text Level2Score;
	public UnityEngine.UI.Text Level3Score;
	public UnityEngine.UI.Text Level4Score;
	public UnityEngine.UI.Text Level5Score;
	public UnityEngine.UI.Text Level6Score;
	public UnityEngine.UI.Text Level7Score;
	public UnityEngine.UI.Text Level8Score;
	public UnityEngine.UI.Text Level9Score;
	public UnityEngine.UI.Text Level10Score;
	public UnityEngine.UI.Text Level11Score;
	public UnityEngine.UI.Text Level12Score;
	public UnityEngine.UI.Text Level13Score;
	public UnityEngine.UI.Text Level14Score;
	public UnityEngine.UI.Text Level15Score;
	public UnityEngine.UI.Text ArchiveLevel1Score;
	public UnityEngine.UI.Text ArchiveLevel2Score;
	public UnityEngine.UI.Text ArchiveLevel3Score;
	public UnityEngine.UI.Text ArchiveLevel4Score;

	/// <summary>
	/// Achievement markers, five per level, matched by name to PlayerPrefs keys; Start only ever
	/// activates them, so an unearned marker keeps whatever active state the scene gave it. The
	/// Level1 group is never read by Start: level 1 counts toward Perfection only through its
	/// success counter.
	/// </summary>
	public UnityEngine.GameObject Level1Achievement1;
	public UnityEngine.GameObject Level1Achievement2;
	public UnityEngine.GameObject Level1Achievement3;
	public UnityEngine.GameObject Level1Achievement4;
	public UnityEngine.GameObject Level1Achievement5;

	public UnityEngine.GameObject Level2Achievement1;
	public UnityEngine.GameObject Level2Achievement2;
	public UnityEngine.GameObject Level2Achievement3;
	public UnityEngine.GameObject Level2Achievement4;
	public UnityEngine.GameObject Level2Achievement5;

	public UnityEngine.GameObject Level3Achievement1;
	public UnityEngine.GameObject Level3Achievement2;
	public UnityEngine.GameObject Level3Achievement3;
	public UnityEngine.GameObject Level3Achievement4;
	public UnityEngine.GameObject Level3Achievement5;

	public UnityEngine.GameObject Level4Achievement1;
	public UnityEngine.GameObject Level4Achievement2;
	public UnityEngine.GameObject Level4Achievement3;
	public UnityEngine.GameObject Level4Achievement4;
	public UnityEngine.GameObject Level4Achievement5;

	public UnityEngine.GameObject Level5Achievement1;
	public UnityEngine.GameObject Level5Achievement2;
	public UnityEngine.GameObject Level5Achievement3;
	public UnityEngine.GameObject Level5Achievement4;
	public UnityEngine.GameObject Level5Achievement5;

	public UnityEngine.GameObject Level6Achievement1;
	public UnityEngine.GameObject Level6Achievement2;
	public UnityEngine.GameObject Level6Achievement3;
	public UnityEngine.GameObject Level6Achievement4;
	public UnityEngine.GameObject Level6Achievement5;

	public UnityEngine.GameObject Level7Achievement1;
	public UnityEngine.GameObject Level7Achievement2;
	public UnityEngine.GameObject Level7Achievement3;
	public UnityEngine.GameObject Level7Achievement4;
	public UnityEngine.GameObject Level7Achievement5;

	public UnityEngine.GameObject Level8Achievement1;
	public UnityEngine.GameObject Level8Achievement2;
	public UnityEngine.GameObject Level8Achievement3;
	public UnityEngine.GameObject Level8Achievement4;
	public UnityEngine.GameObject Level8Achievement5;

	public UnityEngine.GameObject Level9Achievement1;
	public UnityEngine.GameObject Level9Achievement2;
	public UnityEngine.GameObject Level9Achievement3;
	public UnityEngine.GameObject Level9Achievement4;
	public UnityEngine.GameObject Level9Achievement5;

	public UnityEngine.GameObject Level10Achievement1;
	public UnityEngine.GameObject Level10Achievement2;
	public UnityEngine.GameObject Level10Achievement3;
	public UnityEngine.GameObject Level10Achievement4;
	public UnityEngine.GameObject Level10Achievement5;

	public UnityEngine.GameObject Level11Achievement1;
	public UnityEngine.GameObject Level11Achievement2;
	public UnityEngine.GameObject Level11Achievement3;
	public UnityEngine.GameObject Level11Achievement4;
	public UnityEngine.GameObject Level11Achievement5;

	public UnityEngine.GameObject Level12Achievement1;
	public UnityEngine.GameObject Level12Achievement2;
	public UnityEngine.GameObject Level12Achievement3;
	public UnityEngine.GameObject Level12Achievement4;
	public UnityEngine.GameObject Level12Achievement5;

	public UnityEngine.GameObject Level13Achievement1;
	public UnityEngine.GameObject Level13Achievement2;
	public UnityEngine.GameObject Level13Achievement3;
	public UnityEngine.GameObject Level13Achievement4;
	public UnityEngine.GameObject Level13Achievement5;

	public UnityEngine.GameObject Level14Achievement1;
	public UnityEngine.GameObject Level14Achievement2;
	public UnityEngine.GameObject Level14Achievement3;
	public UnityEngine.GameObject Level14Achievement4;
	public UnityEngine.GameObject Level14Achievement5;

	public UnityEngine.GameObject Level15Achievement1;
	public UnityEngine.GameObject Level15Achievement2;
	public UnityEngine.GameObject Level15Achievement3;
	public UnityEngine.GameObject Level15Achievement4;
	public UnityEngine.GameObject Level15Achievement5;

	/// <summary>
	/// Archive levels use the same five-marker pattern, and all twenty are checked, adding up to 20
	/// to Perfection.
	/// </summary>
	public UnityEngine.GameObject ArchiveLevel1Achievement1;
	public UnityEngine.GameObject ArchiveLevel1Achievement2;
	public UnityEngine.GameObject ArchiveLevel1Achievement3;
	public UnityEngine.GameObject ArchiveLevel1Achievement4;
	public UnityEngine.GameObject ArchiveLevel1Achievement5;

	public UnityEngine.GameObject ArchiveLevel2Achievement1;
	public UnityEngine.GameObject ArchiveLevel2Achievement2;
	public UnityEngine.GameObject ArchiveLevel2Achievement3;
	public UnityEngine.GameObject ArchiveLevel2Achievement4;
	public UnityEngine.GameObject ArchiveLevel2Achievement5;

	public UnityEngine.GameObject ArchiveLevel3Achievement1;
	public UnityEngine.GameObject ArchiveLevel3Achievement2;
	public UnityEngine.GameObject ArchiveLevel3Achievement3;
	public UnityEngine.GameObject ArchiveLevel3Achievement4;
	public UnityEngine.GameObject ArchiveLevel3Achievement5;

	public UnityEngine.GameObject ArchiveLevel4Achievement1;
	public UnityEngine.GameObject ArchiveLevel4Achievement2;
	public UnityEngine.GameObject ArchiveLevel4Achievement3;
	public UnityEngine.GameObject ArchiveLevel4Achievement4;
	public UnityEngine.GameObject ArchiveLevel4Achievement5;

    /// <summary>
    /// Summary labels; Perfection and Ratio show derived values, TotalWins and TotalLosses show
    /// plain sums.
    /// </summary>
    public UnityEngine.UI.Text Perfection;
    public UnityEngine.UI.Text TotalWins;
    public UnityEngine.UI.Text TotalLosses;
    public UnityEngine.UI.Text Ratio;

    /// <summary>
    /// Floats, so the success-rate division is done in floating point; these only hold intermediate
    /// totals during Start. PerfectionNumber is only ever added to, starting from its default of
    /// zero, and Start runs once per instance, so it is never counted twice.
    /// </summary>
    private float TotalWinsNumber;
    private float TotalLossesNumber;
    private float PerfectionNumber;

    /// <summary>
    /// Labels for game-wide counters that are read straight from their own PlayerPrefs keys rather
    /// than summed from per-level values.
    /// </summary>
    public UnityEngine.UI.Text TotalWalls;
    public UnityEngine.UI.Text TotalCharacters;
    public UnityEngine.UI.Text TotalEscapes;
    public UnityEngine.UI.Text TotalTimePlaying;
    public UnityEngine.UI.Text TotalSlowMoTime;
    public UnityEngine.UI.Text TotalBonusesTaken;

    /// <summary>
    /// Per-level count labels, indexed 0–14 for levels 1–15 and 15–18 for archive levels 1–4. Being
    /// public and serialized, the array size and contents come from the inspector and replace this
    /// default of 21; every index Start writes must hold an assigned Text, or the write throws and
    /// the rest of Start does not run. AllWins is written only up to index 18.
    /// </summary>
    public UnityEngine.UI.Text[] AllWins = new UnityEngine.UI.Text[21];
    public UnityEngine.UI.Text[] AllLosses = new UnityEngine.UI.Text[21];

	// Use this for initialization
	void Start () {
        // Keys that were never saved read as 0 through GetInt's default, so a fresh profile shows
        // zero counts instead of failing.
        TotalEscapes.text = PlayerPrefs.GetInt("FauxMurHit") + " Escape attempt";
        TotalWalls.text = PlayerPrefs.GetInt("WallHit") + " Walls hit";
        TotalCharacters.text = PlayerPrefs.GetInt("PersoHit") + " Characters shot";
        TotalBonusesTaken.text = PlayerPrefs.GetInt("TotalBonus") + " Bonuses taken";

        // The stored playtime is a whole number of minutes split into hours and leftover minutes;
        // for 135 stored, hours = floor(2.25) = 2 and min = 135 - 120 = 15.
        int hours = Mathf.FloorToInt((PlayerPrefs.GetInt("TotalTimePlayingInMinutes") / 60f));
        int min = Mathf.FloorToInt((PlayerPrefs.GetInt("TotalTimePlayingInMinutes") - hours * 60));  
        // {1:00} pads the minutes to two digits, so 135 shows as "2h 15 Playing" and 65 as "1h 05
        // Playing"; hours have no upper limit and simply grow.
        TotalTimePlaying.text = string.Format("{0:0}h {1:00}", hours, min) + " Playing";

        // The slow-motion counter is split as if 600 units make a minute and 10 units a second.
        // For 1234 stored, mins = floor(2.056) = 2 and the remainder is 1234 - 1200 = 34, which
        // becomes 3 seconds, shown as "2m 03".
        int mins = Mathf.FloorToInt(PlayerPrefs.GetInt("TotalTimeSlowMotion") / 600f);
        // FloorToInt already returns an int, so the division by 10 is integer division and drops
        // the last unit: a remainder of 39 still gives 3 seconds, never 4.
        int sec = Mathf.FloorToInt((PlayerPrefs.GetInt("TotalTimeSlowMotion") - mins * 600)) / 10; 
        TotalSlowMoTime.text = string.Format("{0:0}m {1:00}", mins, sec) + " In slow motion";

        // Wins summed over the same 19 levels listed in AllWins; held as a float so the ratio
        // below divides without integer truncation. A whole-number float prints without decimals,
        // e.g. "12 Wins".
        TotalWinsNumber = PlayerPrefs.GetInt("Level1Success")
                       +  PlayerPrefs.GetInt("Level2Success")
                       +  PlayerPrefs.GetInt("Level3Success")
                       +  PlayerPrefs.GetInt("Level4Success")
                       +  PlayerPrefs.GetInt("Level5Success")
                       +  PlayerPrefs.GetInt("Level6Success")
                       +  PlayerPrefs.GetInt("Level7Success")
                       +  PlayerPrefs.GetInt("Level8Success")
                       +  PlayerPrefs.GetInt("Level9Success")
                       +  PlayerPrefs.GetInt("Level10Success")
                       +  PlayerPrefs.GetInt("Level11Success")
                       +  PlayerPrefs.GetInt("Level12Success")
                       +  PlayerPrefs.GetInt("Level13Success")
                       +  PlayerPrefs.GetInt("Level14Success")
                       +  PlayerPrefs.GetInt("Level15Success")
                       +  PlayerPrefs.GetInt("ArchiveLevel1Success")
                       +  PlayerPrefs.GetInt("ArchiveLevel2Success")
                       +  PlayerPrefs.GetInt("ArchiveLevel3Success")
                       +  PlayerPrefs.GetInt("ArchiveLevel4Success");
        TotalWins.text = TotalWinsNumber + " Wins";

        // Deaths summed over the same 19 levels; the level 16 and 17 death counters shown at
        // AllLosses indices 19 and 20 are not part of this total.
        TotalLossesNumber = PlayerPrefs.GetInt("Level1Death")
                         +  PlayerPrefs.GetInt("Level2Death")
                         +  PlayerPrefs.GetInt("Level3Death")
                         +  PlayerPrefs.GetInt("Level4Death")
                         +  PlayerPrefs.GetInt("Level5Death")
                         +  PlayerPrefs.GetInt("Level6Death")
                         +  PlayerPrefs.GetInt("Level7Death")
                         +  PlayerPrefs.GetInt("Level8Death")
                         +  PlayerPrefs.GetInt("Level9Death")
                         +  PlayerPrefs.GetInt("Level10Death")
                         +  PlayerPrefs.GetInt("Level11Death")
                         +  PlayerPrefs.GetInt("Level12Death")
                         +  PlayerPrefs.GetInt("Level13Death")
                         +  PlayerPrefs.GetInt("Level14Death")
                         +  PlayerPrefs.GetInt("Level15Death")

                         +  PlayerPrefs.GetInt("ArchiveLevel1Death")
                         +  PlayerPrefs.GetInt("ArchiveLevel2Death")
                         +  PlayerPrefs.GetInt("ArchiveLevel3Death")
                         +  PlayerPrefs.GetInt("ArchiveLevel4Death");
        TotalLosses.text = TotalLossesNumber + " Fails";

        // Multiplying by 10 before rounding and dividing by 10 after keeps one decimal place. With
        // 2 wins and 1 loss, 200 / 3 = 66.67, times 10 is 666.7, which rounds to 667 and gives
        // "66.7%". Mathf.Max(1, ...) makes a profile with no plays divide by 1 and show 0% instead
        // of NaN.
        Ratio.text = "Success rate : " + Mathf.Round(TotalWinsNumber*100 / Mathf.Max(1, TotalLossesNumber + TotalWinsNumber) * 10 ) / 10 + "%";

        // Each label shows one raw count; concatenating with string.Empty turns the int into its
        // text.
        AllWins[0].text = string.Empty + PlayerPrefs.GetInt("Level1Success");
        AllWins[1].text = string.Empty + PlayerPrefs.GetInt("Level2Success");
        AllWins[2].text = string.Empty + PlayerPrefs.GetInt("Level3Success");
        AllWins[3].text = string.Empty + PlayerPrefs.GetInt("Level4Success");
        AllWins[4].text = string.Empty + PlayerPrefs.GetInt("Level5Success");
        AllWins[5].text = string.Empty + PlayerPrefs.GetInt("Level6Success");
        AllWins[6].text = string.Empty + PlayerPrefs.GetInt("Level7Success");
        AllWins[7].text = string.Empty + PlayerPrefs.GetInt("Level8Success");
        AllWins[8].text = string.Empty + PlayerPrefs.GetInt("Level9Success");
        AllWins[9].text = string.Empty + PlayerPrefs.GetInt("Level10Success");
        AllWins[10].text = string.Empty + PlayerPrefs.GetInt("Level11Success");
        AllWins[11].text = string.Empty + PlayerPrefs.GetInt("Level12Success");
        AllWins[12].text = string.Empty + PlayerPrefs.GetInt("Level13Success");
        AllWins[13].text = string.Empty + PlayerPrefs.GetInt("Level14Success");
        AllWins[14].text = string.Empty + PlayerPrefs.GetInt("Level15Success");
        AllWins[15].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel1Success");
        AllWins[16].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel2Success");
        AllWins[17].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel3Success");
        AllWins[18].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel4Success");

        // Losses use the same index layout as AllWins for entries 0–18.
        AllLosses[0].text = string.Empty + PlayerPrefs.GetInt("Level1Death");
        AllLosses[1].text = string.Empty + PlayerPrefs.GetInt("Level2Death");
        AllLosses[2].text = string.Empty + PlayerPrefs.GetInt("Level3Death");
        AllLosses[3].text = string.Empty + PlayerPrefs.GetInt("Level4Death");
        AllLosses[4].text = string.Empty + PlayerPrefs.GetInt("Level5Death");
        AllLosses[5].text = string.Empty + PlayerPrefs.GetInt("Level6Death");
        AllLosses[6].text = string.Empty + PlayerPrefs.GetInt("Level7Death");
        AllLosses[7].text = string.Empty + PlayerPrefs.GetInt("Level8Death");
        AllLosses[8].text = string.Empty + PlayerPrefs.GetInt("Level9Death");
        AllLosses[9].text = string.Empty + PlayerPrefs.GetInt("Level10Death");
        AllLosses[10].text = string.Empty + PlayerPrefs.GetInt("Level11Death");
        AllLosses[11].text = string.Empty + PlayerPrefs.GetInt("Level12Death");
        AllLosses[12].text = string.Empty + PlayerPrefs.GetInt("Level13Death");
        AllLosses[13].text = string.Empty + PlayerPrefs.GetInt("Level14Death");
        AllLosses[14].text = string.Empty + PlayerPrefs.GetInt("Level15Death");
        AllLosses[15].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel1Death");
        AllLosses[16].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel2Death");
        AllLosses[17].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel3Death");
        AllLosses[18].text = string.Empty + PlayerPrefs.GetInt("ArchiveLevel4Death");

        // These two slots read level 16 and 17 death counters, so the inspector array needs at
        // least 21 entries or these writes go out of range.
        AllLosses[19].text = string.Empty + PlayerPrefs.GetInt("Level16Death");
        AllLosses[20].text = string.Empty + PlayerPrefs.GetInt("Level17Death");


		// A score of zero or below, including a missing key, which GetFloat returns as 0, leaves
		// the label as it was. Otherwise the float is shown with its default formatting, so a
		// fractional score keeps its decimals.
		if (PlayerPrefs.GetFloat("Level1Score")>0) {
			Level1Score.text = "Score : " + PlayerPrefs.GetFloat("Level1Score");
		}
		if (PlayerPrefs.GetFloat("Level2Score")>0) {
			Level2Score.text = "Score : " + PlayerPrefs.GetFloat("Level2Score");
		}
		if (PlayerPrefs.GetFloat("Level3Score")>0) {
			Level3Score.text = "Score : " + PlayerPrefs.GetFloat("Level3Score");
		}
		if (PlayerPrefs.GetFloat("Level4Score")>0) {
			Level4Score.text = "Score : " + PlayerPrefs.GetFloat("Level4Score");
		}
		if (PlayerPrefs.GetFloat("Level5Score")>0) {
			Level5Score.text = "Score : " + PlayerPrefs.GetFloat("Level5Score");
		}
		if (PlayerPrefs.GetFloat("Level6Score")>0) {
			Level6Score.text = "Score : " + PlayerPrefs.GetFloat("Level6Score");
		}
		if (PlayerPrefs.GetFloat("Level7Score")>0) {
			Level7Score.text = "Score : " + PlayerPrefs.GetFloat("Level7Score");
		}
		if (PlayerPrefs.GetFloat("Level8Score")>0) {
			Level8Score.text = "Score : " + PlayerPrefs.GetFloat("Level8Score");
		}
		if (PlayerPrefs.GetFloat("Level9Score")>0) {
			Level9Score.text = "Score : " + PlayerPrefs.GetFloat("Level9Score");
		}
		if (PlayerPrefs.GetFloat("Level10Score")>0) {
			Level10Score.text = "Score : " + PlayerPrefs.GetFloat("Level10Score");
		}
		if (PlayerPrefs.GetFloat("Level11Score")>0) {
			Level11Score.text = "Score : " + PlayerPrefs.GetFloat("Level11Score");
		}
		if (PlayerPrefs.GetFloat("Level12Score")>0) {
			Level12Score.text = "Score : " + PlayerPrefs.GetFloat("Level12Score");
		}
		if (PlayerPrefs.GetFloat("Level13Score")>0) {
			Level13Score.text = "Score : " + PlayerPrefs.GetFloat("Level13Score");
		}
		if (PlayerPrefs.GetFloat("Level14Score")>0) {
			Level14Score.text = "Score : " + PlayerPrefs.GetFloat("Level14Score");
		}
		if (PlayerPrefs.GetFloat("Level15Score")>0) {
			Level15Score.text = "Score : " + PlayerPrefs.GetFloat("Level15Score");
		}
		// Archive level scores follow the same rule as the regular levels.
		if (PlayerPrefs.GetFloat("ArchiveLevel1Score")>0) {
			ArchiveLevel1Score.text = "Score : " + PlayerPrefs.GetFloat("ArchiveLevel1Score");
		}
		if (PlayerPrefs.GetFloat("ArchiveLevel2Score")>0) {
			ArchiveLevel2Score.text = "Score : " + PlayerPrefs.GetFloat("ArchiveLevel2Score");
		}
		if (PlayerPrefs.GetFloat("ArchiveLevel3Score")>0) {
			ArchiveLevel3Score.text = "Score : " + PlayerPrefs.GetFloat("ArchiveLevel3Score");
		}
		if (PlayerPrefs.GetFloat("ArchiveLevel4Score")>0) {
			ArchiveLevel4Score.text = "Score : " + PlayerPrefs.GetFloat("ArchiveLevel4Score");
		}
		// Each achievement flag above zero activates its marker and adds one to Perfection; a flag
		// of zero or a missing key neither deactivates the marker nor counts. Checking starts at
		// level 2.
		if (PlayerPrefs.GetInt("Level2Achievement1")>0) {
			Level2Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level2Achievement2")>0) {
			Level2Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level2Achievement3")>0) {
			Level2Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level2Achievement4")>0) {
			Level2Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level2Achievement5")>0) {
			Level2Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		// Every level block has the same shape: five keys named LevelNAchievementK with K from 1
		// to 5, each paired with the field of the same name. Adding a level means adding a field
		// group, a key block here and the matching score, win and death lines above.
		if (PlayerPrefs.GetInt("Level3Achievement1")>0) {
			Level3Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level3Achievement2")>0) {
			Level3Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level3Achievement3")>0) {
			Level3Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level3Achievement4")>0) {
			Level3Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level3Achievement5")>0) {
			Level3Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level4Achievement1")>0) {
			Level4Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level4Achievement2")>0) {
			Level4Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level4Achievement3")>0) {
			Level4Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level4Achievement4")>0) {
			Level4Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level4Achievement5")>0) {
			Level4Achievement5.SetActive(true);
			PerfectionNumber++;

		}
		if (PlayerPrefs.GetInt("Level5Achievement1")>0) {
			Level5Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level5Achievement2")>0) {
			Level5Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level5Achievement3")>0) {
			Level5Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level5Achievement4")>0) {
			Level5Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level5Achievement5")>0) {
			Level5Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level6Achievement1")>0) {
			Level6Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level6Achievement2")>0) {
			Level6Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level6Achievement3")>0) {
			Level6Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level6Achievement4")>0) {
			Level6Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level6Achievement5")>0) {
			Level6Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level7Achievement1")>0) {
			Level7Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level7Achievement2")>0) {
			Level7Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level7Achievement3")>0) {
			Level7Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level7Achievement4")>0) {
			Level7Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level7Achievement5")>0) {
			Level7Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		// Levels 2 through 15 together give 14 × 5 = 70 possible points from these marker checks.
		if (PlayerPrefs.GetInt("Level8Achievement1")>0) {
			Level8Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level8Achievement2")>0) {
			Level8Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level8Achievement3")>0) {
			Level8Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level8Achievement4")>0) {
			Level8Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level8Achievement5")>0) {
			Level8Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level9Achievement1")>0) {
			Level9Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level9Achievement2")>0) {
			Level9Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level9Achievement3")>0) {
			Level9Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level9Achievement4")>0) {
			Level9Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level9Achievement5")>0) {
			Level9Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level10Achievement1")>0) {
			Level10Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level10Achievement2")>0) {
			Level10Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level10Achievement3")>0) {
			Level10Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level10Achievement4")>0) {
			Level10Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level10Achievement5")>0) {
			Level10Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level11Achievement1")>0) {
			Level11Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level11Achievement2")>0) {
			Level11Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level11Achievement3")>0) {
			Level11Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level11Achievement4")>0) {
			Level11Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level11Achievement5")>0) {
			Level11Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level12Achievement1")>0) {
			Level12Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level12Achievement2")>0) {
			Level12Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level12Achievement3")>0) {
			Level12Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level12Achievement4")>0) {
			Level12Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level12Achievement5")>0) {
			Level12Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level13Achievement1")>0) {
			Level13Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level13Achievement2")>0) {
			Level13Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level13Achievement3")>0) {
			Level13Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level13Achievement4")>0) {
			Level13Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level13Achievement5")>0) {
			Level13Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level14Achievement1")>0) {
			Level14Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level14Achievement2")>0) {
			Level14Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level14Achievement3")>0) {
			Level14Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level14Achievement4")>0) {
			Level14Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level14Achievement5")>0) {
			Level14Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		// Level 15 is checked here like the others, so it can add up to 5 from its markers plus
		// another 5 from its success counter further down.
		if (PlayerPrefs.GetInt("Level15Achievement1")>0) {
			Level15Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level15Achievement2")>0) {
			Level15Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level15Achievement3")>0) {
			Level15Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level15Achievement4")>0) {
			Level15Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("Level15Achievement5")>0) {
			Level15Achievement5.SetActive(true);
			PerfectionNumber++;
		}

		// The twenty archive flags add at most 20, bringing the marker total to 90.
		if (PlayerPrefs.GetInt("ArchiveLevel1Achievement1")>0) {
			ArchiveLevel1Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel1Achievement2")>0) {
			ArchiveLevel1Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel1Achievement3")>0) {
			ArchiveLevel1Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel1Achievement4")>0) {
			ArchiveLevel1Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel1Achievement5")>0) {
			ArchiveLevel1Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel2Achievement1")>0) {
			ArchiveLevel2Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel2Achievement2")>0) {
			ArchiveLevel2Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel2Achievement3")>0) {
			ArchiveLevel2Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel2Achievement4")>0) {
			ArchiveLevel2Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel2Achievement5")>0) {
			ArchiveLevel2Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel3Achievement1")>0) {
			ArchiveLevel3Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel3Achievement2")>0) {
			ArchiveLevel3Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel3Achievement3")>0) {
			ArchiveLevel3Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel3Achievement4")>0) {
			ArchiveLevel3Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel3Achievement5")>0) {
			ArchiveLevel3Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel4Achievement1")>0) {
			ArchiveLevel4Achievement1.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel4Achievement2")>0) {
			ArchiveLevel4Achievement2.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel4Achievement3")>0) {
			ArchiveLevel4Achievement3.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel4Achievement4")>0) {
			ArchiveLevel4Achievement4.SetActive(true);
			PerfectionNumber++;
		}
		if (PlayerPrefs.GetInt("ArchiveLevel4Achievement5")>0) {
			ArchiveLevel4Achievement5.SetActive(true);
			PerfectionNumber++;
		}
		// Clearing level 1 at least once adds a flat 5; how many times it was cleared does not
		// matter beyond the first.
		if (PlayerPrefs.GetInt("Level1Success")>0) {
			PerfectionNumber = PerfectionNumber + 5;
		}
		// Clearing level 15 adds another 5 on top of its own markers. With every flag set and both
		// levels cleared, the total is 70 + 20 + 5 + 5 = 100, matching the "/100" shown below.
		if (PlayerPrefs.GetInt("Level15Success")>0) {
			PerfectionNumber = PerfectionNumber + 5;
		}

		// Only whole steps are ever added, so the float prints without decimals, e.g. "Perfection
		// : 37/100".
		Perfection.text = "Perfection : " + PerfectionNumber + "/100";
	}
	
}
