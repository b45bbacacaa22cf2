/*
 * Drives one VR level: the object flies along the camera's forward direction, lets the player slow
 * time with a draining gauge, and decides win or death on its first collision. Start reads the
 * scene name to set speed, starting score and level setup, then makes sure a music manager exists.
 * Update waits for the first press to start the run and then handles movement, slow motion and
 * pause. OnCollisionEnter stops the run, writes unlocks, stats and high scores to PlayerPrefs, and
 * starts StartNextLevel, which reloads the scene on death or loads the next scene on a win. The
 * score ticks down in ScoreCount, or up in ScoreCountLevel17, from the first press until scoring
 * is read at collision time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;

public class Bullet : MonoBehaviour {

	private GvrViewer GvrViewer;

	/// <summary>
	/// Current time scale, kept in step with Time.timeScale. Slow motion lowers it in steps of 0.1,
	/// and release raises it back in steps of 0.1.
	/// </summary>
	public float timeSpeed;

	[Header ("|||||||||||||||||||||||||  GLOBAL  |||||||||||||||||||||||||")]
	public float BulletSpeed = 18f;
	/// <summary>
	/// Holds trails that are reparented when a level is won. It is created in Start.
	/// </summary>
	private GameObject Trash;
	public GameObject cameraRight;
	public Transform BulletDirection;
	/// <summary>
	/// Makes OnCollisionEnter act only once. Later contacts are also prevented because the collider
	/// is disabled on the first hit.
	/// </summary>
	private bool FirstCollision = true;
	/// <summary>
	/// Set in OnFirstTouch and read on death. Because it is static, it is not reset when a new
	/// Bullet starts.
	/// </summary>
	private static GameObject NewTrail;
    public bool PlayerIsDead;
    /// <summary>
    /// Becomes true on the first press. From then on, presses count toward slow motion instead of
    /// starting the run.
    /// </summary>
    private bool FirstTouch;
    /// <summary>
    /// Movement happens only while this is true. It is set by OnFirstTouch and cleared by the first
    /// collision.
    /// </summary>
    private bool GameIsOn;
    /// <summary>
    /// Set a quarter second after the first press by AllowSlowMotion. It is cleared on pause and on
    /// collision.
    /// </summary>
    private bool CanSlowTime;
	/// <summary>
	/// Cleared on the first collision, so a pause cannot start during the end-of-level sequence.
	/// </summary>
	private bool CanPause;
    public bool PlayerWon;
	public GameObject PauseMenuPrefab;
	public bool IsOnPause;
    public bool FinalOverlay;
	bool once;
	bool CountingSlowMo;

	string ThisLevelName;
	int TouchCount;


	[Header ("|||||||||||||||||||||||||  Scores  |||||||||||||||||||||||||")]
	public float Score; 
	/// <summary>
	/// Counts score ticks upward while Score counts down.
	/// </summary>
	private float MyScore; 
	public bool debugScore;
	/// <summary>
	/// Used by GetScore both as a multiplier and as the number of achievements to set.
	/// </summary>
	public int BonusesTaken;
	public int CheckPointLevel17;
	public bool UsedSlowMotion;


	[Header ("||||||||||||||||||||||||| UI |||||||||||||||||||||||||")]
	public Text Quote;
	public Text Author;
	public Image jaugeBackground;
	public Image jauge;
	public bool InfiniteJauge;
	public Image OverlayColor;

	[Header ("||||||||||||||||||||||||| AUDIO |||||||||||||||||||||||||")]
	public GameObject MusicManagerPrefab;
	public GameObject MusicManager;

	[Header ("||||||||||||||||||||||||| INTRO |||||||||||||||||||||||||")]
	public GameObject Trail;

	[Header ("||||||||||||||||||||||||| LEVEL2 |||||||||||||||||||||||||")]
	public GameObject[] Shurikens = new GameObject[7];

	[Header ("||||||||||||||||||||||||| LEVEL6 |||||||||||||||||||||||||")]
	public GameObject[] Fleches = new GameObject[3];

	[Header ("||||||||||||||||||||||||| LEVEL15 |||||||||||||||||||||||||")]
	public GameObject[] ShotGunBullet = new GameObject[4];

	/// <summary>
	/// Each scene-specific setting below overwrites the Inspector default. Any scene not listed
	/// keeps the serialized values.
	/// </summary>
	void Start(){
        System.GC.Collect();
		GvrViewer = GameObject.Find ("GvrViewerMain").GetComponent<GvrViewer>();
        GvrViewer.Recenter();
		ThisLevelName = SceneManager.GetActiveScene().name;
		Trash = new GameObject("Trash");
		// Unlimited slow motion comes either from this level's fifth achievement or from a global
		// flag. Level16 and Level17 turn it back off in the switch below.
		if (PlayerPrefs.GetInt (ThisLevelName + "Achievement5") == 1 || PlayerPrefs.GetInt ("InfiniteSlowMotion") == 1) {
			InfiniteJauge = true;
		}
		switch (ThisLevelName){
		case "Level1":
			BulletSpeed = 18f;
			// With the gauge at 0 in Level1, the held-input branch in Update never lowers the time
			// scale unless InfiniteJauge is set. UsedSlowMotion also starts true, so GetScore's
			// doubling does not apply while the field stays true.
			jauge.fillAmount = 0;
			UsedSlowMotion = true;
			Score = 890;
			break;
		case "Level2":
			Score = 885;
			break;
		case "Level3":
			Score = 900;
			break;
		case "Level4":
			//chosen object
			switch (PlayerPrefs.GetInt ("ChosenObject")){
			case 1:
				GameObject.Find ("Target2").SetActive (false);
				GameObject.Find ("Target3").SetActive (false);
				GameObject.Find ("Target4").SetActive (false);
				break;
			case 2:
				GameObject.Find ("Target1").SetActive (false);
				GameObject.Find ("Target3").SetActive (false);
				GameObject.Find ("Target4").SetActive (false);
				break;
			case 3:
				GameObject.Find ("Target2").SetActive (false);
				GameObject.Find ("Target1").SetActive (false);
				GameObject.Find ("Target4").SetActive (false);
				break;
			case 4:
				GameObject.Find ("Target2").SetActive (false);
				GameObject.Find ("Target3").SetActive (false);
				GameObject.Find ("Target1").SetActive (false);
				break;
			default:
				break;
			}
			Score = 1030;
			break;
		case "Level5":
			BulletSpeed = 17f;
			Score = 1043;
			break;
		case "Level6":
			Score = 1050;
			break;
		case "Level7":
			BulletSpeed = 22f;
			Score = 965;
			break;
		case "Level8":
			BulletSpeed = 25f;
			Score = 1085;
			break;
		case "Level9":
			Score = 1065;
			break;
		case "Level10":
			BulletSpeed = 17f;
			Score = 1065;
			break;
		case "Level11":
			Score = 1150;
			break;
		case "Level12":
			Score = 980;
			break;
		case "Level13":
			Score = 1020;
			break;
		case "Level14":
			Score = 1148;
			break;
		case "Level15":
			Score = 1395;
			break;
		case "Level16":
			InfiniteJauge = false;
			break;
		case "Level17":
			// Level17 counts its score up from 0 in ScoreCountLevel17 instead of down.
			Score = 0;
			InfiniteJauge = false;
			BulletSpeed = 6f;
			break;
		case "ArchiveLevel1":
			BulletSpeed = 18f;
			Score = 875;
			break;
		case "ArchiveLevel2":
			BulletSpeed = 18f;
			Score = 960;
			break;
		case "ArchiveLevel3":
			BulletSpeed = 18f;
			Score = 930;
			break;
		case "ArchiveLevel4":
			BulletSpeed = 18f;
			Score = 930;
			break;
		default:
			break;
		}
		//creation de l'object music manager qui jouera pendant toute la game 
		if(GameObject.Find("MusicManager") == null){
			GameObject newGameObject =  (GameObject) Instantiate(MusicManagerPrefab, transform.position, Quaternion.Lerp (transform.rotation, transform.rotation, Time.deltaTime * 100));
			newGameObject.name = "MusicManager";
		}
		MusicManager = GameObject.Find("MusicManager");
		MusicManager.GetComponent<MusicManager>().DirectStart();

		// This replaces any Inspector value. Movement, the trail and the pause menu all follow
		// this object's transform.
		cameraRight = GameObject.Find("CenterEyeAnchor");
		timeSpeed = 1f;
		Time.timeScale = timeSpeed;
		Cursor.visible = false;
		CanPause = true;
	}

	/// <summary>
	/// Called only on a target hit. Each of the first BonusesTaken achievements is flagged. Score
	/// is then multiplied by 2 per bonus, and doubled again if slow motion was never used. For
	/// example, 600 with 3 bonuses gives 600*6 = 3600, and 7200 without slow motion.
	/// </summary>
	public void GetScore(){
		//checkpoints checker
		for (int i = 1; i <= BonusesTaken; i++){
			PlayerPrefs.SetInt (ThisLevelName + "Achievement" + i, 1);
		}
		//score calculator bonuses taken
		if (BonusesTaken > 0){
			Score = Score * (BonusesTaken * 2);
		}
		//score calculator slow motion not used
		if (!UsedSlowMotion) {	
			PlayerPrefs.SetInt (ThisLevelName + "Achievement4", 1);
			Score = Score * 2;
			if(BonusesTaken == 3) PlayerPrefs.SetInt (ThisLevelName + "Achievement5", 1);
		}
		if (Score < 0) {
			Score = 0;
		}
		//meilleur score registered
		if (Score > PlayerPrefs.GetFloat (ThisLevelName  + "Score")) {
			PlayerPrefs.SetFloat (ThisLevelName + "Score", Score);
		}

		Quote.text = "You hit your target ! \n Score : " + Score;
		PlayerPrefs.SetInt ("TrailNumber", -1);
	}
	void Update(){
		//QUIT THE APP
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit ();
		}
		// Each screenshot uses the next number in a stored counter, so files from earlier sessions
		// are not overwritten. The final argument scales the capture resolution.
		if(Input.GetKeyDown(KeyCode.A)){ 
			PlayerPrefs.SetInt ("ScreenshotNumber", PlayerPrefs.GetInt ("ScreenshotNumber") + 1); 
			Application.CaptureScreenshot("Image" + PlayerPrefs.GetInt ("ScreenshotNumber") + ".png", 6); 
		}
		// Since && binds tighter than ||, either the Escape key or the app button opens the pause
		// menu. Both require not already paused and CanPause.
		if(Input.GetKeyDown(KeyCode.Escape) && !IsOnPause && CanPause || GvrController.AppButtonDown && !IsOnPause && CanPause)
		{ 
			OnPause();
		}
		// The starting press is consumed here, so the else branch does not run on that frame.
		// Movement and slow motion begin on the next frame.
		if((Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown (0) || GvrController.ClickButtonDown) && !FirstTouch && !IsOnPause)
		{ 
            OnFirstTouch();
        }
		else if(!IsOnPause){
			// Moves along the camera's forward vector, so the player steers by looking.
			// Time.deltaTime is scaled, so slow motion also slows flight.
			if (GameIsOn) transform.Translate(cameraRight.transform.forward * Time.deltaTime * BulletSpeed);

			if(CanSlowTime){
				if(Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0) || GvrController.ClickButton){
					UsedSlowMotion = true;
					// Each frame the input is held, the scale drops by 0.1 while the gauge is not
					// empty. From 1 it reaches roughly 0.1 after nine frames.
					if(timeSpeed > 0.1 && jauge.fillAmount > 0){ 
						timeSpeed -= 0.1f; 
						Time.timeScale = timeSpeed;
					}
					if(!CountingSlowMo){
						CountingSlowMo = true;
						StartCoroutine("CountSlowMo");
					}
				}

				// An empty gauge pushes time back toward normal even while input is still held.
				if(jauge.fillAmount <= 0 && timeSpeed < 1) {
					timeSpeed += 0.1f;
					Time.timeScale = timeSpeed;
				}
				// Drains 0.005 per frame while held, so a full gauge lasts about 200 frames. Image
				// clamps fillAmount to 0..1, so the drain lands on exactly 0 and the equality
				// check below can match.
				if(Input.GetKey(KeyCode.Space) && !InfiniteJauge && jauge.fillAmount > 0 || Input.GetMouseButton(0) && !InfiniteJauge && jauge.fillAmount > 0 || GvrController.ClickButton && !InfiniteJauge && jauge.fillAmount > 0) { 
					jauge.enabled = true;
					jaugeBackground.enabled = true;
					jauge.fillAmount -= 0.005f;
					if(jauge.fillAmount == 0){ 
						jauge.enabled = false;
						jaugeBackground.enabled = false;
					}
				}
				// On release the gauge is hidden and time recovers by 0.1 per frame. The
				// slow-motion counter coroutine is also stopped by name.
				if(!Input.GetKey(KeyCode.Space) && !Input.GetMouseButton(0) && !GvrController.ClickButton){ 
					jauge.enabled = false;
					jaugeBackground.enabled = false;
					if(timeSpeed < 1){ 
						timeSpeed += 0.1f;
						Time.timeScale = timeSpeed;
					}
					if(CountingSlowMo){
						CountingSlowMo = false;
						StopCoroutine("CountSlowMo");
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the first contact is handled. It freezes the run, restores normal time, and hides the
	/// gauge. The outcome depends on the other object's tag.
	/// </summary>
	void OnCollisionEnter(Collision other){
        if (FirstCollision){
			FirstCollision = false;
			CanPause = false;
			OverlayColor.enabled = true;
			GameIsOn = false;
			CanSlowTime = false;
			timeSpeed = 1;
			Time.timeScale = timeSpeed;
			BulletSpeed = 0;
			StartCoroutine("ReduceFOV");

			Quote.enabled = true;
			Author.enabled = true;
			// Every hit except a target hit shakes, and ArchiveLevel4 never shakes.
			if (ThisLevelName != "ArchiveLevel4" && other.gameObject.tag != "Target"){
				Shake ();
			}
			// The collider is disabled and the tag cleared so nothing else reacts to this object
			// after the hit.
			this.gameObject.GetComponent<Collider>().enabled = false;
			this.gameObject.tag = "Untagged";
			jauge.enabled = false;
			jaugeBackground.enabled = false;
			if(other.gameObject.GetComponent<Sound>() != null) other.gameObject.GetComponent<Sound>().EmitSound();

			//TARGET TOUCH
            if (other.gameObject.tag == "Target")
            {
				PlayerWon = true;
				PlayerIsDead = false;
				StartCoroutine(StartNextLevel());
				OverlayColor.DOColor(new Color32(000, 000, 025, 255), 0.1f).SetEase(Ease.Linear);
				MusicManager.GetComponent<MusicManager>().Win();
				if (GameObject.Find ("Spy") != null) {
					GameObject.Find ("Spy").GetComponent<SendData> ().NewLevelCompleted ();
				}
				PlayerPrefs.SetInt (ThisLevelName + "Success", PlayerPrefs.GetInt (ThisLevelName + "Success") + 1);
				switch (ThisLevelName){
				case "Level1":
					PlayerPrefs.SetInt ("Level2", 1);
					PlayerPrefs.SetInt ("BonusLevel1", 1);
					break;
				case "Level2":
					PlayerPrefs.SetInt ("Level3", 1);
					break;
				case "Level3":
					PlayerPrefs.SetInt ("Level4", 1);
					break;
				case "Level4":
					PlayerPrefs.SetInt ("Level5", 1);
					break;
				case "Level5":
					PlayerPrefs.SetInt ("Level6", 1);
					break;
				case "Level6":
					PlayerPrefs.SetInt ("Level7", 1);
					break;
				case "Level7":
					PlayerPrefs.SetInt ("Level8", 1);
					break;
				case "Level8":
					PlayerPrefs.SetInt ("Level9", 1);
					break;
				case "Level9":
					PlayerPrefs.SetInt ("Level10", 1);
					PlayerPrefs.SetInt ("ArchiveLevel1", 1);
					break;
				case "Level10":
					PlayerPrefs.SetInt ("Level11", 1);
					break;
				case "Level11":
					PlayerPrefs.SetInt ("Level12", 1);
					break;
				case "Level12":
					PlayerPrefs.SetInt ("Level13", 1);
					break;	
				case "Level13":
					PlayerPrefs.SetInt ("Level14", 1);
					break;
				case "Level14":
					PlayerPrefs.SetInt ("Level15", 1);
					break;
				case "Level15":
					PlayerPrefs.SetInt ("BonusLevel2", 1);
					break;
				case "ArchiveLevel1":
					PlayerPrefs.SetInt ("ArchiveLevel2", 1);
					break;
				case "ArchiveLevel2":
					PlayerPrefs.SetInt ("ArchiveLevel3", 1);
					break;
				case "ArchiveLevel3":
					PlayerPrefs.SetInt ("ArchiveLevel4", 1);
					break;
				default:
					break;
				}
				GetScore ();
			}

			//OTHER COLLISIONS
			if (PlayerWon == false){
				if(other.gameObject.tag == "Obstacle" || other.gameObject.tag == "Wall" || other.gameObject.tag == "Object" || other.gameObject.tag == "Body" || other.gameObject.tag == "FauxMur" || other.gameObject.tag == "Door" || other.gameObject.tag == "Stuff" || other.gameObject.tag == "Window") { 
					if (GameObject.Find ("Spy") != null) {
						GameObject.Find ("Spy").GetComponent<SendData> ().NewLevelFailed ();
					}
					switch (other.gameObject.tag){
					case "Wall":
						PlayerPrefs.SetInt ("WallHit", PlayerPrefs.GetInt ("WallHit") + 1);
						break;
					case "Body":
						PlayerPrefs.SetInt ("PersoHit", PlayerPrefs.GetInt ("PersoHit") + 1);
						break;
					case "FauxMur":
						PlayerPrefs.SetInt ("FauxMurHit", PlayerPrefs.GetInt ("FauxMurHit") + 1);
						break;
					}
					// The run's trail is moved under the music manager instead of staying under
					// the camera. The excluded levels never create a trail.
					if (ThisLevelName != "Level11" && ThisLevelName != "Level16" && ThisLevelName != "Level17" && NewTrail != null){ 
						NewTrail.transform.parent = MusicManager.transform; 
					}
					PlayerPrefs.SetInt (ThisLevelName + "Death", PlayerPrefs.GetInt (ThisLevelName + "Death") + 1);
					PlayerIsDead = true;
					StartCoroutine(StartNextLevel());
					OverlayColor.DOKill();
					OverlayColor.DOColor (new Color32(000, 000, 025, 255), 0.1f).SetEase(Ease.Linear);
					// A random index is shared by both lists, so each sentence is shown with the
					// author at the same position.
					if(other.gameObject.GetComponent<Quote>() != null){ 
						int WhichSentence = UnityEngine.Random.Range(0, other.gameObject.GetComponent<Quote>().AllSentences.Count); 
						Quote.text = other.gameObject.GetComponent<Quote>().AllSentences[WhichSentence]; 
						Author.text = other.gameObject.GetComponent<Quote>().AllAuthors[WhichSentence];
					}
					if (ThisLevelName == "ArchiveLevel1" || ThisLevelName == "ArchiveLevel2" || ThisLevelName == "ArchiveLevel3" || ThisLevelName == "ArchiveLevel4") {
						Quote.text = other.gameObject.name;
					}
					// Level16 scores by time spent plus bonuses: Score ticks down from its
					// starting value, so negating it gives the ticks elapsed. For example, a start
					// of 0, 300 ticks and 2 bonuses gives 300 + 400 = 700.
					if (ThisLevelName == "Level16"){
						Quote.text = "score : " + ((-1 * Score) + (200 * BonusesTaken));
						Score = (-1 * Score) + (200 * BonusesTaken);
						// Five stored slots form a best-first table. The first slot the score
						// beats receives it, and every lower slot shifts down one place. Each
						// branch returns early, so it repeats the tag and color steps that
						// normally run at the end.
						if (Score > PlayerPrefs.GetFloat("Level161Score")){
							PlayerPrefs.SetFloat("Level165Score", PlayerPrefs.GetFloat("Level164Score"));
							PlayerPrefs.SetFloat("Level164Score", PlayerPrefs.GetFloat("Level163Score"));
							PlayerPrefs.SetFloat("Level163Score", PlayerPrefs.GetFloat("Level162Score"));
							PlayerPrefs.SetFloat("Level162Score", PlayerPrefs.GetFloat("Level161Score"));
							PlayerPrefs.SetFloat("Level161Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level162Score")){
							PlayerPrefs.SetFloat("Level165Score", PlayerPrefs.GetFloat("Level164Score"));
							PlayerPrefs.SetFloat("Level164Score", PlayerPrefs.GetFloat("Level163Score"));
							PlayerPrefs.SetFloat("Level163Score", PlayerPrefs.GetFloat("Level162Score"));
							PlayerPrefs.SetFloat("Level162Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level163Score")){
							PlayerPrefs.SetFloat("Level165Score", PlayerPrefs.GetFloat("Level164Score"));
							PlayerPrefs.SetFloat("Level164Score", PlayerPrefs.GetFloat("Level163Score"));
							PlayerPrefs.SetFloat("Level163Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level164Score")){
							PlayerPrefs.SetFloat("Level165Score", PlayerPrefs.GetFloat("Level164Score"));
							PlayerPrefs.SetFloat("Level164Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level165Score")){
							PlayerPrefs.SetFloat("Level165Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
					}
					// Uses the same five-slot table as Level16, but stores the upward count from
					// ScoreCountLevel17 directly.
					if (ThisLevelName == "Level17"){
						Quote.text = "score : " + Score;
						if (Score > PlayerPrefs.GetFloat("Level171Score")){
							PlayerPrefs.SetFloat("Level175Score", PlayerPrefs.GetFloat("Level174Score"));
							PlayerPrefs.SetFloat("Level174Score", PlayerPrefs.GetFloat("Level173Score"));
							PlayerPrefs.SetFloat("Level173Score", PlayerPrefs.GetFloat("Level172Score"));
							PlayerPrefs.SetFloat("Level172Score", PlayerPrefs.GetFloat("Level171Score"));
							PlayerPrefs.SetFloat("Level171Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level172Score")){
							PlayerPrefs.SetFloat("Level175Score", PlayerPrefs.GetFloat("Level174Score"));
							PlayerPrefs.SetFloat("Level174Score", PlayerPrefs.GetFloat("Level173Score"));
							PlayerPrefs.SetFloat("Level173Score", PlayerPrefs.GetFloat("Level172Score"));
							PlayerPrefs.SetFloat("Level172Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level173Score")){
							PlayerPrefs.SetFloat("Level175Score", PlayerPrefs.GetFloat("Level174Score"));
							PlayerPrefs.SetFloat("Level174Score", PlayerPrefs.GetFloat("Level173Score"));
							PlayerPrefs.SetFloat("Level173Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level174Score")){
							PlayerPrefs.SetFloat("Level175Score", PlayerPrefs.GetFloat("Level174Score"));
							PlayerPrefs.SetFloat("Level174Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
						if (Score > PlayerPrefs.GetFloat("Level175Score")){
							PlayerPrefs.SetFloat("Level175Score", Score);
							other.gameObject.tag = "Untagged";
							Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
							Author.DOColor(new Color32(255, 136, 046, 255), 2f);
							return;
						}
					}
				}
			}
			// Reached on every path except a new Level16 or Level17 table entry. The fade-in here
			// is undone by the fade-out in StartNextLevel.
			other.gameObject.tag = "Untagged";
			Quote.DOColor(new Color32(255, 136, 046, 255), 2f);
			Author.DOColor(new Color32(255, 136, 046, 255), 2f);
		}		
	}

	/// <summary>
	/// Starts scoring, the slow-motion delay, the trail and level-specific hazards. Level17 swaps
	/// in the counting-up score coroutine right after the default one starts.
	/// </summary>
	void OnFirstTouch()
	{
        StartCoroutine("ScoreCount");
		if (ThisLevelName == "Level17"){
			StopCoroutine("ScoreCount");
			StartCoroutine("ScoreCountLevel17");
		}
        FirstTouch = true;
		StartCoroutine("AllowSlowMotion");

        timeSpeed = 1;
        Time.timeScale = timeSpeed;

		if(ThisLevelName != "Level11" && ThisLevelName != "Level16" && ThisLevelName != "Level17"){
			// The trail is parented to the camera so it follows the player's view.
			NewTrail = (GameObject)Instantiate(Trail, cameraRight.transform.position, cameraRight.transform.rotation);
			NewTrail.transform.parent = cameraRight.transform;
		}

        GameIsOn = true;
		if (ThisLevelName == "Level2"){
			// For each of the seven Level2 shurikens, the path tween on its parent is played and
			// its own Move is started.
			Shurikens[0].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[0].GetComponent<Shuriken>().Move();
			Shurikens[1].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[1].GetComponent<Shuriken>().Move();
			Shurikens[2].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[2].GetComponent<Shuriken>().Move();
			Shurikens[3].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[3].GetComponent<Shuriken>().Move();
			Shurikens[4].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[4].GetComponent<Shuriken>().Move();
			Shurikens[5].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[5].GetComponent<Shuriken>().Move();
			Shurikens[6].transform.parent.gameObject.GetComponent<DOTweenPath>().DOPlay();
			Shurikens[6].GetComponent<Shuriken>().Move();
		}

		if (ThisLevelName == "Level12"){
			StartCoroutine ("FlechesStart");
		}
	}
	/// <summary>
	/// Waits a random 0 to 4 seconds, then enables one arrow. The integer Range excludes its
	/// maximum, so the index always falls in 0..Length-1.
	/// </summary>
	IEnumerator FlechesStart(){
		yield return new WaitForSeconds (UnityEngine.Random.Range (0f, 4f));
		Fleches[UnityEngine.Random.Range (0, Fleches.Length)].SetActive(true);
	}
	/// <summary>
	/// Shakes position for 1 second with strength 0.5, vibrato 100 and randomness 0.5, without
	/// snapping.
	/// </summary>
	public void Shake(){
		transform.DOShakePosition(1f, 0.5f, 100, 0.5f, false);
	}
    /// <summary>
    /// A time scale of 0 freezes scaled-time coroutines, and IsOnPause stops Update's movement.
    /// Slow motion stays off until CanSlowTime is set again.
    /// </summary>
    void OnPause()
	{
		CanSlowTime = false;
		IsOnPause = true;
		timeSpeed = 0;
		Time.timeScale = timeSpeed;
		Instantiate(PauseMenuPrefab, cameraRight.transform.position, cameraRight.transform.rotation);
    }

	/// <summary>
	/// The starting press may still be held, so slow motion is enabled only after this delay. It
	/// stays off if the player has already died.
	/// </summary>
	public  IEnumerator AllowSlowMotion(){
		yield return new WaitForSeconds (.25f);
		if(PlayerIsDead == false) CanSlowTime = true;
	}

    /// <summary>
    /// Removes one point about every 0.1 seconds, roughly 10 per second, for example 900 down to
    /// 600 after 30 seconds. It waits while the game is paused. Each run starts a fresh copy by
    /// name, so StopCoroutine with the same name reaches the live one.
    /// </summary>
    private IEnumerator ScoreCount()
	{ 
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
		while (Time.timeScale == 0) yield return null;
		if (!debugScore){
			Score -= 1;
			MyScore += 1;
		}else{
			Score -= 1;
			MyScore += 1;
		}
		StartCoroutine("ScoreCount");
    }


	/// <summary>
	/// Adds one point per tick with the same timing and pause wait as ScoreCount.
	/// </summary>
	private IEnumerator ScoreCountLevel17()
	{ 
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
		while (Time.timeScale == 0) yield return null;
		Score += 1;
		StartCoroutine("ScoreCountLevel17");
    }

    IEnumerator CanClickFinal() { //Didn't use it in the end (OnClick can be ambiguous)
        yield return new WaitForSeconds(7);
        StartCoroutine(StartNextLevel());
        PlayerWon = true;
        OverlayColor.enabled = true;
    }

    /// <summary>
    /// Time is forced back to normal, then the sequence waits: 1 s, then the music fades on a win;
    /// 1 s, then the text fades and the overlay turns black; 1 s, then the scene changes. A death
    /// reloads the current scene by build index.
    /// </summary>
    IEnumerator StartNextLevel() { //Menu levels and specific ones

        timeSpeed = 1;
        Time.timeScale = timeSpeed;

		yield return new WaitForSeconds(1);
		if (PlayerWon) MusicManager.GetComponent<MusicManager>().StartCoroutine("FadeOut");
        yield return new WaitForSeconds(1);
        Quote.DOColor(new Color32(255, 136, 046, 000), 1f);
        Author.DOColor(new Color32(255, 136, 046, 000), 1f);
        OverlayColor.DOColor(new Color32(000, 000, 000, 255), 1f);
        System.GC.Collect();
        yield return new WaitForSeconds(1);
        if (PlayerIsDead) SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        if (PlayerWon)
        {
			// Trails tagged Trail are moved under Trash before a winning scene load.
			foreach (GameObject thisTrail in GameObject.FindGameObjectsWithTag ("Trail")) {
				thisTrail.transform.parent = Trash.transform;
			}
            switch (ThisLevelName){
                    case "Level1":
                        SceneManager.LoadSceneAsync("Cinematic2");
                        break;
                    case "Level2":
                        SceneManager.LoadSceneAsync("Cinematic3");
                        break;
                    case "Level3":
                        SceneManager.LoadSceneAsync("Cinematic4");
                        break;
                    case "Level4":
                        SceneManager.LoadSceneAsync("Cinematic5");
                        break;
                    case "Level5":
                        SceneManager.LoadSceneAsync("Cinematic6");
                        break;
                    case "Level6":
                        SceneManager.LoadSceneAsync("Cinematic7");
                        break;
                    case "Level7":
                        SceneManager.LoadSceneAsync("Cinematic8");
                        break;
                    case "Level8":
                        SceneManager.LoadSceneAsync("Cinematic9");
                        break;
                    case "Level9":
                        SceneManager.LoadSceneAsync("Cinematic10");
                        break;
                   case "Level10":
                        SceneManager.LoadSceneAsync("Cinematic11");
                        break;
                    case "Level11":
                        SceneManager.LoadSceneAsync("Cinematic12");
                        break;
                    case "Level12":
                        SceneManager.LoadSceneAsync("Cinematic13");
                        break;
                    case "Level13":
                        SceneManager.LoadSceneAsync("Cinematic14");
                        break;
                    case "Level14":
                        SceneManager.LoadSceneAsync("Cinematic15");
                        break;
                    case "Level15":
                        SceneManager.LoadSceneAsync("Cinematic16");
                        break;
                    case "ArchiveLevel1":
		                SceneManager.LoadSceneAsync("ArchiveLevel2");
                        break;
                    case "ArchiveLevel2":
		                SceneManager.LoadSceneAsync("ArchiveLevel3");
                        break;
                    case "ArchiveLevel3":
		                SceneManager.LoadSceneAsync("ArchiveLevel4");
                        break;
				case "ArchiveLevel4":
					SceneManager.LoadSceneAsync ("MenuShort");
					break;
		    default:
				break;
                }
        }

    }
	/// <summary>
	/// Adds one to a stored total every 0.1-second tick while slow motion is held. Update starts
	/// and stops this by name.
	/// </summary>
	private IEnumerator CountSlowMo(){
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
		PlayerPrefs.SetInt ("TotalTimeSlowMotion", PlayerPrefs.GetInt ("TotalTimeSlowMotion") + 1);
		StartCoroutine("CountSlowMo");
	}

	/// <summary>
	/// Particle objects are turned off at once. A second later the camera's far clip plane is
	/// pulled to 10.
	/// </summary>
	private IEnumerator ReduceFOV(){
		foreach (ParticleSystem NewParticle in FindObjectsOfType<ParticleSystem> ()){
			NewParticle.gameObject.SetActive (false);
		}
		yield return new WaitForSeconds (1);
		cameraRight.GetComponent<Camera>().farClipPlane = 10;
	}
		
}
