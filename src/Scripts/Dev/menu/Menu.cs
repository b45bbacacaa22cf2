/*
 * Drives a gaze-and-click main menu in a VR scene. In the scene named "Menu", a timed intro runs
 * first: it pulses Time.timeScale, fades in two logos and enables gun smoke objects before the
 * buttons appear. Start caches every panel object by name and hides it. Update then casts a ray
 * from the Laser transform. Hovering retags a button from "UIButton" to "UIButtonActive", and a
 * click on an active button hides one panel and shows another, or loads a level. Panels open and
 * close through paired coroutines that tween scale with iTween. They share the delay field: each
 * hide coroutine sets delay and then restarts MenuAppears, which waits that long. Tags gate
 * interaction: objects are "Untagged" while animating and get "UIButton" once their appear tween
 * has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Expects to sit on an object that also has an AudioSource, used for the hover sound, and expects
/// every panel object named below to be active in the scene when Start runs.
/// </summary>
public class Menu : MonoBehaviour
{
		/// <summary>
		/// Last ray result. It is read again in the same Update to decide what a click hits; on a
		/// miss its collider is null.
		/// </summary>
		RaycastHit Hit;
		Vector3 Forward;
		public GameObject Camera;
		/// <summary>
		/// The button currently under the ray, highlighted by LookingANewButton. At most one object
		/// carries the "UIButtonActive" tag, because the previous holder is retagged first.
		/// </summary>
		GameObject ActiveButton;
		GameObject PreviousActiveButton;
		public GameObject MusicManagerPrefab;
		/// <summary>
		/// Persistent music object, found by name. It is reparented under this menu in Start, and
		/// LoadSelectedLevel asks it to fade out.
		/// </summary>
		public GameObject MusicManager;
		bool FogTransition;
		string LevelToLoad;
		Camera Camera1;

		public Image TelnoViaLogo;
		public Image DriftLogo;
		GameObject Quit;
		GameObject About;
		GameObject Play;
		GameObject Stats;
		GameObject Settings;
		GameObject AboutBack;
		GameObject StatsBack;
		GameObject SettingsBack;
		GameObject Subtitles;
		GameObject NoSubtitles;
		GameObject EnglishSubtitles;
		GameObject TelnoViaText;
		GameObject Cynovel;
		GameObject Ixletra;
		GameObject Obvarel;
		GameObject Zenmelia;
		GameObject Perfection;
		GameObject TotalWins;
		GameObject TotalLosses;
		GameObject Ratio;
		GameObject TotalTime;
		GameObject SlowMoTime;
		GameObject BonusesTaken;
		GameObject CharactersShot;
		GameObject WallsHit;
		GameObject EscapeAttempt;
		GameObject BackgroundStats1;
		GameObject BackgroundStats2;
		GameObject BackgroundStats3;
		GameObject BackgroundStats4;
		GameObject GlobalTitle;
		GameObject StatsTitle;
		GameObject LevelTitle;
		GameObject LevelTitle2;
		GameObject Archives;
		GameObject WinsTitle;
		GameObject LossesTitle;
		GameObject LevelsBack;

		/// <summary>
		/// Five smoke objects named GunSmoke0 to GunSmoke4. They are cached in Awake and enabled
		/// one by one by GunSmokeTimer.
		/// </summary>
		GameObject[] GunSmoke = new GameObject[5];
	
		/// <summary>
		/// Runs before Start. In the "Menu" scene it caches the smoke objects and then disables
		/// them. The order matters, because GameObject.Find does not return inactive objects. It
		/// also sets both logos to alpha 0 with a zero-length CrossFadeAlpha, so Cinematique can
		/// fade them in later.
		/// </summary>
		void Awake ()
		{
				if (Application.loadedLevelName == "Menu") {
						for (int a=0; a<GunSmoke.Length; a++) {
								GunSmoke [a] = GameObject.Find ("GunSmoke" + a);
								GunSmoke [a].SetActive (false);
						}
						TelnoViaLogo.CrossFadeAlpha(0,0, false);
						DriftLogo.CrossFadeAlpha(0,0, false);  
				}
		
		}

		void Start ()
		{
				// Recenters the VR view so the menu starts in front of the player's current head
				// direction.
				GameObject.Find("GvrViewerMain").GetComponent<GvrViewer>().Recenter();
				GetAllMenuElements ();
				
				CanClick = true;
				Camera1 = Camera.GetComponent<Camera> ();
				// Resets the stored trail choice to -1 each time this menu loads.
				PlayerPrefs.SetInt ("TrailNumber", -1);
				Cursor.visible = false;
				// Creates the music object only when none with that name exists yet. It is renamed
				// right after Instantiate because Unity adds "(Clone)" to the name, and without
				// the rename the Find below and the check on later loads would miss it.
				if (GameObject.Find ("MusicManager") == null) {
						GameObject MusicManagerClone;
						// Lerping a rotation toward itself returns the same rotation, so the clone
						// simply takes this object's rotation.
						MusicManagerClone = Instantiate (MusicManagerPrefab, transform.position, Quaternion.Lerp (transform.rotation, transform.rotation, Time.deltaTime * 100)) as GameObject;
						MusicManagerClone.name = "MusicManager";

				}
				MusicManager = GameObject.Find ("MusicManager");
				MusicManager.transform.parent = gameObject.transform;
				MusicManager.transform.position = gameObject.transform.position;
				MusicManager.GetComponent<MusicManager> ().DirectStart ();
				// In the intro scene, the field's starting value of 13 seconds makes MenuAppears
				// wait until the intro has played. In any other scene delay becomes 2, so the
				// buttons appear almost at once.
				if (Application.loadedLevelName == "Menu") {
						StartCoroutine ("Cinematique");
						StartCoroutine ("GunSmokeTimer");
				}
				else
					delay=2;
				// PlayerPrefs.GetInt returns 0 for a missing key, so on first run "NoSubtitles"
				// gets the outline. A stored value other than 0 or 1 leaves neither option
				// outlined.
				if (PlayerPrefs.GetInt ("Subtitles") == 0)
						NoSubtitles.GetComponent<Outline> ().enabled = true;
				if (PlayerPrefs.GetInt ("Subtitles") == 1)
						EnglishSubtitles.GetComponent<Outline> ().enabled = true;
				StartCoroutine ("MenuAppears");


		}

		/// <summary>
		/// Caches each menu object by name and then disables it, so the panels start hidden. Every
		/// reference has to be taken while the object is still active, because GameObject.Find
		/// cannot see inactive objects. After this, the rest of the class reaches the objects only
		/// through these fields.
		/// </summary>
		void GetAllMenuElements ()
		{
				Quit = GameObject.Find ("Quit");
				About = GameObject.Find ("About");
				Play = GameObject.Find ("Play");
				Stats = GameObject.Find ("Stats");
				Settings = GameObject.Find ("Settings");		
		
				//Hide menu elements
				Quit.SetActive (false);
				About.SetActive (false);
				Play.SetActive (false);
				Stats.SetActive (false);
				Settings.SetActive (false);
		
				AboutBack = GameObject.Find ("AboutBack");
				StatsBack = GameObject.Find ("StatsBack");
				SettingsBack = GameObject.Find ("SettingsBack");
				Subtitles = GameObject.Find ("Subtitles");
				NoSubtitles = GameObject.Find ("NoSubtitles");
				EnglishSubtitles = GameObject.Find ("EnglishSubtitles");
				AboutBack.SetActive (false);
				StatsBack.SetActive (false);
				SettingsBack.SetActive (false);
				Subtitles.SetActive (false);
				NoSubtitles.SetActive (false);
				EnglishSubtitles.SetActive (false);
		
		
				TelnoViaText = GameObject.Find ("TelnoViaText");
				Cynovel = GameObject.Find ("Cynovel");
				Ixletra = GameObject.Find ("Ixletra");
				Obvarel = GameObject.Find ("Obvarel");
				Zenmelia = GameObject.Find ("Zenmelia");
				TelnoViaText.SetActive (false);
				Cynovel.SetActive (false);
				Ixletra.SetActive (false);
				Obvarel.SetActive (false);
				Zenmelia.SetActive (false);
		
				// Fills Levels[1] to Levels[15] from objects named "Level1" to "Level15". Slot 0
				// is left empty, and the other loops over Levels also start at 1.
				for (int a=1; a<16; a++) {
						Levels [a] = GameObject.Find ("Level" + a);
						Levels [a].SetActive (false);
				}
		
				Perfection = GameObject.Find ("Perfection");
				TotalWins = GameObject.Find ("TotalWins");
				TotalLosses = GameObject.Find ("TotalLosses");
				Ratio = GameObject.Find ("Ratio");
				Perfection.SetActive (false);
				TotalWins.SetActive (false);
				TotalLosses.SetActive (false);
				Ratio.SetActive (false);
		
				TotalTime = GameObject.Find ("TotalTime");
				SlowMoTime = GameObject.Find ("SlowMoTime");
				BonusesTaken = GameObject.Find ("BonusesTaken");
				CharactersShot = GameObject.Find ("CharactersShot");
				WallsHit = GameObject.Find ("WallsHit");
				EscapeAttempt = GameObject.Find ("EscapeAttempt");
				TotalTime.SetActive (false);
				SlowMoTime.SetActive (false);
				BonusesTaken.SetActive (false);
				CharactersShot.SetActive (false);
				WallsHit.SetActive (false);
				EscapeAttempt.SetActive (false);
		
				BackgroundStats1 = GameObject.Find ("BackgroundStats1");
				BackgroundStats2 = GameObject.Find ("BackgroundStats2");
				BackgroundStats3 = GameObject.Find ("BackgroundStats3");
				BackgroundStats4 = GameObject.Find ("BackgroundStats4");
				BackgroundStats1.SetActive (false);
				BackgroundStats2.SetActive (false);
				BackgroundStats3.SetActive (false);
				BackgroundStats4.SetActive (false);
				GlobalTitle = GameObject.Find ("GlobalTitle");
				StatsTitle = GameObject.Find ("StatsTitle");
				LevelTitle = GameObject.Find ("LevelTitle");
				LevelTitle2 = GameObject.Find ("LevelTitle2");
				GlobalTitle.SetActive (false);
				StatsTitle.SetActive (false);
				LevelTitle.SetActive (false);
				LevelTitle2.SetActive (false);

				Archives = GameObject.Find("Archives");
				Archives.SetActive(false);

				// Bonus and archive buttons are optional, so only the names found in the scene are
				// stored. Slots for missing objects stay null, and LevelsAppears and LevelsHide
				// check for that.
				for (int a=1; a<5; a++) {
						if (GameObject.Find ("BonusLevel"+a)!=null) {
								BonusLevel [a] = GameObject.Find ("BonusLevel" + a);
								BonusLevel [a].SetActive (false);
						}
						if (GameObject.Find ("ArchiveLevel"+a)!=null) {
								ArchiveLevel [a] = GameObject.Find ("ArchiveLevel" + a);
								ArchiveLevel [a].SetActive (false);
						}

				}
				WinsTitle = GameObject.Find ("WinsTitle");
				LossesTitle = GameObject.Find ("LossesTitle");
				WinsTitle.SetActive (false);
				LossesTitle.SetActive (false);
				LevelsBack=GameObject.Find ("LevelsBack");
				LevelsBack.SetActive (false);

		
				// Hides the per-level statistic rows, which come from arrays filled in the
				// Inspector rather than by Find.
				for (int a=21; a>0; a--) {
						StatTitle [a].SetActive (false);
						StatWins [a].SetActive (false);
						StatLooses [a].SetActive (false);
			
				}
		}
	public Transform Laser;
	public GameObject Wrist;
	/// <summary>
	/// Seconds that the next appear coroutine waits before starting. Start, the click handler and
	/// each hide coroutine set it before the coroutine that reads it runs. LevelsHide also uses it
	/// as a running stagger counter before resetting it.
	/// </summary>
	float delay = 13.0f;
	/// <summary>
	/// Per-level stat rows for titles, wins and losses, assigned in the Inspector. StatsAppears and
	/// StatsHide loop over them from index 1 upward.
	/// </summary>
	public GameObject[] StatTitle = new GameObject[21];
	public GameObject[] StatWins = new GameObject[21];
	public GameObject[] StatLooses = new GameObject[21];
	public GameObject[] Levels = new GameObject[16];
	/// <summary>
	/// Optional bonus and archive level buttons in slots 1 to 4. A slot stays null when no object
	/// of that name exists.
	/// </summary>
	public GameObject[] BonusLevel = new GameObject[5];
	public GameObject[] ArchiveLevel = new GameObject[5];
	/// <summary>
	/// Click gate. PreventFromClicking turns it off for half a second after each accepted click, so
	/// a held key or mouse button does not fire several times.
	/// </summary>
	bool CanClick;
	/// <summary>
	/// Turns on all ray handling in Update. MenuAppears sets it, and choosing a level clears it.
	/// </summary>
	bool MyRaycast;

		void Update ()
		{
				// Escape quits the application from any state, even while the ray is disabled.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.Quit ();
				}
				if (MyRaycast) {
				Forward = Laser.forward;
				// Only objects tagged "UIButton" start a hover. A button that is already
				// "UIButtonActive" does not restart its highlight each frame, and "Untagged"
				// objects that are animating are ignored.
				if (Physics.Raycast (Laser.position, Forward.normalized*100000, out Hit) && Hit.collider.gameObject.tag == "UIButton") {
								ActiveButton = Hit.collider.gameObject;
					LookingANewButton ();
							}		
						// GetKey and GetMouseButton report a held input, so the CanClick gate
						// below is what limits a long press to one click every 0.5 s.
						if ((Input.GetKey (KeyCode.Space) || Input.GetMouseButton (0) || GvrController.ClickButtonDown)) {
						// A click only counts on a button that is already highlighted. So the ray
						// must hover a button before it can be pressed, and the Hit from this
						// frame's raycast must still be on that button.
						if (Hit.collider != null && Hit.collider.gameObject.tag == "UIButtonActive" && CanClick) {
								StartCoroutine("PreventFromClicking");
								GameObject.Find ("AudioSource2").GetComponent<AudioSource> ().Play ();
								// The main-menu buttons (About, Play, Stats, Settings) share one
								// pattern. MenuHide runs while delay is set to 1.1 s, so the next
								// panel starts just after the menu buttons finish shrinking and
								// are disabled at 1.0 s.
								switch (Hit.collider.gameObject.name) {
					case "Quit":
							Application.Quit ();
							break;
					case "Notifications":
							StartCoroutine("NofificationsHide");
							break;
					case "About":
							StartCoroutine("MenuHide");
							Hit.collider.gameObject.GetComponent<AudioSource> ().Play ();
							delay=1.1f;
							StartCoroutine ("AboutAppears");
							break;
					case "Play":
							StartCoroutine("MenuHide");
							Hit.collider.gameObject.GetComponent<AudioSource> ().Play ();
							delay=1.1f;
							StartCoroutine ("LevelsAppears");
							break;
					case "Stats":
						StartCoroutine("MenuHide");
						Hit.collider.gameObject.GetComponent<AudioSource> ().Play ();
						delay=1.1f;
						StartCoroutine ("StatsAppears");
						break;
					case "Settings":
						StartCoroutine("MenuHide");
						Hit.collider.gameObject.GetComponent<AudioSource> ().Play ();
						delay=1.1f;
						StartCoroutine ("SettingsAppears");
						break;
					case "LevelsBack":
						StartCoroutine ("LevelsHide");
						break;
					case "AboutBack":
						StartCoroutine ("AboutHide");
						break;
					case "StatsBack":
						StartCoroutine ("StatsHide");
						break;
					case "SettingsBack":
						StartCoroutine ("SettingsHide");
						break;
					// The two subtitle options act like radio buttons: the outline moves to the
					// chosen one, and 0 or 1 is saved for use outside this menu.
					case "NoSubtitles":
						EnglishSubtitles.GetComponent<Outline>().enabled=false;
						Hit.collider.gameObject.GetComponent<Outline>().enabled=true;
						PlayerPrefs.SetInt("Subtitles",0);
						break;
					case "EnglishSubtitles":
						NoSubtitles.GetComponent<Outline>().enabled=false;
						Hit.collider.gameObject.GetComponent<Outline>().enabled=true;
						PlayerPrefs.SetInt("Subtitles",1);
						break;
								}
								// This check runs after the name switch and on its own, so any
								// clicked object with an unlocked LaunchLevel component starts
								// loading. Locked entries fall through with only the click sound.
								if (Hit.collider.gameObject.GetComponent<LaunchLevel> () != null
										    && Hit.collider.gameObject.GetComponent<LaunchLevel> ().Unlocked) {
							

										StartCoroutine ("LevelsHide");
										Hit.collider.gameObject.GetComponent<AudioSource> ().Play ();
										// Maps button names to scene names. Regular levels load
										// their cinematic scene, the two bonus buttons load
										// "Level16" and "Level17", and archive buttons load the
										// scene with their own name.
										switch (Hit.collider.gameObject.name) {
										case "Level1":
												StartCoroutine (LoadSelectedLevel ("Cinematic1"));
												break; 
										case "Level2":
												StartCoroutine (LoadSelectedLevel ("Cinematic2"));
												break;
										case "Level3":
												StartCoroutine (LoadSelectedLevel ("Cinematic3"));
												break;
										case "Level4":
												StartCoroutine (LoadSelectedLevel ("Cinematic4"));
												break;
										case "Level5":
												StartCoroutine (LoadSelectedLevel ("Cinematic5"));
												break;
										case "Level6":
												StartCoroutine (LoadSelectedLevel ("Cinematic6"));
												break;
										case "Level7":
												StartCoroutine (LoadSelectedLevel ("Cinematic7"));
												break;
										case "Level8":
												StartCoroutine (LoadSelectedLevel ("Cinematic8"));
												break;
										case "Level9":
												StartCoroutine (LoadSelectedLevel ("Cinematic9"));
												break;
										case "Level10":
												StartCoroutine (LoadSelectedLevel ("Cinematic10"));
												break;
										case "Level11":
												StartCoroutine (LoadSelectedLevel ("Cinematic11"));
												break;
										case "Level12":
												StartCoroutine (LoadSelectedLevel ("Cinematic12"));
												break;
										case "Level13":
												StartCoroutine (LoadSelectedLevel ("Cinematic13"));
												break;
										case "Level14":
												StartCoroutine (LoadSelectedLevel ("Cinematic14"));
												break;
										case "Level15":
												StartCoroutine (LoadSelectedLevel ("Cinematic15"));
												break;
										case "BonusLevel1":
												StartCoroutine (LoadSelectedLevel ("Level16"));
												break;
										case "BonusLevel2":
												StartCoroutine (LoadSelectedLevel ("Level17"));
												break;
										case "ArchiveLevel1":
												StartCoroutine (LoadSelectedLevel ("ArchiveLevel1"));
												break;
										case "ArchiveLevel2":
												StartCoroutine (LoadSelectedLevel ("ArchiveLevel2"));
												break;
										case "ArchiveLevel3":
												StartCoroutine (LoadSelectedLevel ("ArchiveLevel3"));
												break;
										case "ArchiveLevel4":
												StartCoroutine (LoadSelectedLevel ("ArchiveLevel4"));
												break;
										}
									// Stops ray hover and clicks while the fade-out and level load
									// run.
									MyRaycast=false;
								}
						}
						}

				}
		}
	/// <summary>
	/// Moves the highlight to ActiveButton. Any earlier active button has its running iTween
	/// stopped, is snapped back to the base scale 0.08, 0.08, 0.01, and is retagged "UIButton" so
	/// it can be hovered again. The new button then grows to 0.11, 0.11, 0.15 over 0.5 s and
	/// becomes the one clickable target.
	/// </summary>
	void LookingANewButton()
		{
				if (GameObject.FindWithTag ("UIButtonActive") != null) {
				PreviousActiveButton = GameObject.FindWithTag ("UIButtonActive");
						iTween.Stop (PreviousActiveButton);
				PreviousActiveButton.transform.localScale = new Vector3 (0.08f, 0.08f, 0.01f);
				PreviousActiveButton.gameObject.tag = "UIButton";
				}
				iTween.ScaleTo (ActiveButton, iTween.Hash("time", 0.5, "x", 0.11, "y", 0.11, "z", 0.15, "easeType", "easeOutBack", "loopType" , "none","delay",0));
				ActiveButton.gameObject.tag = "UIButtonActive";
				GetComponent<AudioSource> ().Play ();
		}
		
		/// <summary>
		/// Intro timing. Each DOTween pulls Time.timeScale toward 0.2 or back to 1. WaitForSeconds
		/// counts scaled time, so the waits that fall inside a slow-motion stretch last longer in
		/// real time than their numbers suggest. The two logo fades are placed inside the slow
		/// phases.
		/// </summary>
		IEnumerator Cinematique ()
		{
				yield return new WaitForSeconds (3.45f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.2f, 0.3f).SetEase(Ease.Linear); //Fast slowmo
				yield return new WaitForSeconds (0.3f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 1f, 0.5f).SetEase(Ease.Linear); //Return to normal speed
				yield return new WaitForSeconds (0.4f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.2f, 0.3f).SetEase(Ease.Linear);  //Fast Slowmo
				yield return new WaitForSeconds (0.3f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 1f, 0.5f).SetEase(Ease.Linear); //Return to normal speed
				yield return new WaitForSeconds (0.9f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.2f, 0.3f).SetEase(Ease.Linear);//Fast Slowmo
				yield return new WaitForSeconds (0.25f); //Logo appears
				TelnoViaLogo.CrossFadeAlpha(1, 0.5f,false);
				yield return new WaitForSeconds (0.4f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 1f, 0.3f).SetEase(Ease.Linear); //Return to normal speed
				yield return new WaitForSeconds (1.0f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.2f, 0.3f).SetEase(Ease.Linear); //Fast slowmo
				yield return new WaitForSeconds (0.55f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 1f, 0.3f).SetEase(Ease.Linear);  //Return to normal speed
				yield return new WaitForSeconds (0.5f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.2f, 0.3f).SetEase(Ease.Linear);  //Fast slowmo
				yield return new WaitForSeconds (0.3f); //Drift Logo appears
				DriftLogo.CrossFadeAlpha(1,0.5f, false);
				yield return new WaitForSeconds (0.4f);
				DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 1f, 0.3f).SetEase(Ease.Linear);  //Return to normal speed

		}
		/// <summary>
		/// Enables the smoke objects at cumulative scaled times of 3.4, 4.0, 6.0, 11.0 and 11.5
		/// seconds. These waits run alongside Cinematique's time-scale changes and stretch with
		/// them.
		/// </summary>
		IEnumerator GunSmokeTimer ()
		{
				yield return new WaitForSeconds (3.4f);
				GunSmoke [0].SetActive (true);
				yield return new WaitForSeconds (0.6f);
				GunSmoke [1].SetActive (true);
				yield return new WaitForSeconds (2f);
				GunSmoke [2].SetActive (true);
				yield return new WaitForSeconds (5f);
				GunSmoke [3].SetActive (true);
				yield return new WaitForSeconds (0.5f);
				GunSmoke [4].SetActive (true);

		}


		/// <summary>
		/// Shows the five main buttons after waiting delay seconds, and re-enables the laser, wrist
		/// and ray handling. Each hide coroutine restarts it with its own delay so the menu returns
		/// after that panel has gone.
		/// </summary>
		IEnumerator MenuAppears ()
		{
				yield return new WaitForSeconds (delay);
				MyRaycast=true;
				Laser.gameObject.SetActive (true);
				Wrist.SetActive (true);
				Quit.SetActive (true);
				About.SetActive (true);
				Play.SetActive (true);
				Stats.SetActive (true);
				Settings.SetActive (true);
				// Staggered pop-in. Quit starts at 0 s and each next button starts 0.2 s later, so
				// Settings starts at 0.8 s and finishes at 1.3 s.
				iTween.ScaleTo (Quit, iTween.Hash("time", 0.5, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0f));
				iTween.ScaleTo (About, iTween.Hash("time", 0.5, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.2));
				iTween.ScaleTo (Play, iTween.Hash("time", 0.5, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.4));
				iTween.ScaleTo (Stats, iTween.Hash("time", 0.5, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.6));
				iTween.ScaleTo (Settings, iTween.Hash("time", 0.5, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.8));
				// Tags are set only after all tweens have ended, at 1.4 s, so no button can be
				// hovered or clicked while it is still growing.
				yield return new WaitForSeconds (1.4f);
				Quit.tag = "UIButton";
				About.tag = "UIButton";
				Play.tag = "UIButton";
				Stats.tag = "UIButton";
				Settings.tag = "UIButton";
		}
	
		/// <summary>
		/// Clears the tags first so no main button can be hovered or clicked again. This also
		/// clears the "UIButtonActive" tag of the button just pressed.
		/// </summary>
		IEnumerator MenuHide ()
		{
				yield return new WaitForSeconds (0f);
				Quit.tag = "Untagged";
				About.tag = "Untagged";
				Play.tag = "Untagged";
				Stats.tag = "Untagged";
				Settings.tag = "Untagged";
				// Shrinks in reverse order, Settings at 0 s to Quit at 0.8 s, each over 0.2 s. The
				// last tween ends at 1.0 s, which is when the objects are disabled.
				iTween.ScaleTo (Quit, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "linear", "loopType", "none", "delay",0.8f));
				iTween.ScaleTo (About, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "linear", "loopType", "none", "delay",0.6f));
				iTween.ScaleTo (Play, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "linear", "loopType", "none", "delay",0.4f));
				iTween.ScaleTo (Stats, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "linear", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (Settings, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "linear", "loopType", "none", "delay",0));
				yield return new WaitForSeconds (1.0f);
				Quit.SetActive (false);
				About.SetActive (false);
				Play.SetActive (false);
				Stats.SetActive (false);
				Settings.SetActive (false);
		
		
		
		}
	
		/// <summary>
		/// Waits the delay set by the click handler, then pops in the about texts. AboutBack comes
		/// last, at 0.6 s.
		/// </summary>
		IEnumerator AboutAppears ()
		{
				yield return new WaitForSeconds (delay);
				AboutBack.SetActive (true);
				TelnoViaText.SetActive (true);
				Cynovel.SetActive (true);
				Ixletra.SetActive (true);
				Obvarel.SetActive (true);
				Zenmelia.SetActive (true);
				iTween.ScaleTo (TelnoViaText, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0f));
				iTween.ScaleTo (Cynovel, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (Ixletra, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (Obvarel, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.4f));
				iTween.ScaleTo (Zenmelia, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.4f));
				iTween.ScaleTo (AboutBack, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.6f));
		
				// AboutBack's tween ends at 0.9 s, so it becomes clickable at 1 s, after it has
				// fully appeared.
				yield return new WaitForSeconds (1f);
				AboutBack.tag = "UIButton";
		
		}
	
		/// <summary>
		/// Untags the back button and shrinks everything at once. MenuAppears is started with a 0.6
		/// s wait, and the about objects are disabled at 0.55 s, after the last shrink (0.3 s plus
		/// 0.2 s) has ended.
		/// </summary>
		IEnumerator AboutHide ()
		{
				AboutBack.tag = "Untagged";
				iTween.ScaleTo (AboutBack, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0f));
				iTween.ScaleTo (Obvarel, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.1f));
				iTween.ScaleTo (Zenmelia, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.1f));
				iTween.ScaleTo (Cynovel, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (Ixletra, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (TelnoViaText, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.3f));
				delay = 0.6f;
				StartCoroutine ("MenuAppears");
				yield return new WaitForSeconds (0.55f);
				AboutBack.SetActive (false);
				TelnoViaText.SetActive (false);
				Cynovel.SetActive (false);
				Ixletra.SetActive (false);
				Obvarel.SetActive (false);
				Zenmelia.SetActive (false);
		}
	
		/// <summary>
		/// Activates every stats object, then staggers the pop-ins. The four backgrounds grow only
		/// in y to 2.28. Per-level rows start 0.1 s apart by index, so row 10 starts at 1.0 s.
		/// StatsBack pops in at 2.0 s and becomes clickable at 3 s.
		/// </summary>
		IEnumerator StatsAppears ()
		{
				yield return new WaitForSeconds (delay);
				StatsBack.SetActive (true);
				Perfection.SetActive (true);
				TotalWins.SetActive (true);
				TotalLosses.SetActive (true);
				Ratio.SetActive (true);
				TotalTime.SetActive (true);
				SlowMoTime.SetActive (true);
				BonusesTaken.SetActive (true);
				CharactersShot.SetActive (true);
				WallsHit.SetActive (true);
				EscapeAttempt.SetActive (true);
				BackgroundStats1.SetActive (true);
				BackgroundStats2.SetActive (true);
				BackgroundStats3.SetActive (true);
				BackgroundStats4.SetActive (true);
				GlobalTitle.SetActive (true);
				StatsTitle.SetActive (true);
				LevelTitle.SetActive (true);
				LevelTitle2.SetActive (true);	
				WinsTitle.SetActive (true);
				LossesTitle.SetActive (true);
		
				//Background appears
				iTween.ScaleTo (BackgroundStats1, iTween.Hash("time", 0.6, "y", 2.28, "easeType", "easeOutBack", "loopType", "none", "delay",0f));
				iTween.ScaleTo (BackgroundStats2, iTween.Hash("time", 0.6, "y", 2.28, "easeType", "easeOutBack", "loopType", "none", "delay",0.1f));
				iTween.ScaleTo (BackgroundStats3, iTween.Hash("time", 0.6, "y", 2.28, "easeType", "easeOutBack", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (BackgroundStats4, iTween.Hash("time", 0.6, "y", 2.28, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (GlobalTitle, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (StatsTitle, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (LevelTitle, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (LevelTitle2, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (WinsTitle, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.4f));
				iTween.ScaleTo (LossesTitle, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.4f));
		
				for (int a=1; a<22; a++) {
						StatTitle [a].SetActive (true);
						iTween.ScaleTo (StatTitle [a], iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.1*a));
						StatWins [a].SetActive (true);
						iTween.ScaleTo (StatWins [a], iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.1*a));
						StatLooses [a].SetActive (true);
						iTween.ScaleTo (StatLooses [a], iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.1*a));
				}

				iTween.ScaleTo (Perfection, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (TotalWins, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.5f));
				iTween.ScaleTo (TotalLosses, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.7f));
				iTween.ScaleTo (Ratio, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.9f));
		
				iTween.ScaleTo (TotalTime, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (SlowMoTime, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.5f));
				iTween.ScaleTo (BonusesTaken, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.7f));
				iTween.ScaleTo (CharactersShot, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.9f));
				iTween.ScaleTo (WallsHit, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",1.1f));
				iTween.ScaleTo (EscapeAttempt, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",1.3f));

				iTween.ScaleTo (StatsBack, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",2f));
		
		
		
		
				yield return new WaitForSeconds (3f);
				StatsBack.tag = "UIButton";
		
		}
	
		/// <summary>
		/// Reverse of StatsAppears. Rows shrink 0.04 s apart by index, the titles go around 1.1 to
		/// 1.3 s, and the backgrounds collapse last, with BackgroundStats1 starting at 2.0 s and
		/// ending at 2.4 s.
		/// </summary>
		IEnumerator StatsHide ()
		{
				StatsBack.tag = "Untagged";
				iTween.ScaleTo (StatsBack, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0f));
		
				for (int a=21; a>0; a--) {
				
						iTween.ScaleTo (StatTitle [a], iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.04*a));
						iTween.ScaleTo (StatWins [a], iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.04*a));
						iTween.ScaleTo (StatLooses [a], iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.04*a));
				}
		
				iTween.ScaleTo (Perfection, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.8f));
				iTween.ScaleTo (TotalWins, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.7f));
				iTween.ScaleTo (TotalLosses, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.6f));
				iTween.ScaleTo (Ratio, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.5f));
		
				iTween.ScaleTo (TotalTime, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.8f));
				iTween.ScaleTo (SlowMoTime, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.7f));
				iTween.ScaleTo (BonusesTaken, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.6f));
				iTween.ScaleTo (CharactersShot, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.5f));
				iTween.ScaleTo (WallsHit, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.4f));
				iTween.ScaleTo (EscapeAttempt, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.3f));
		
		
				iTween.ScaleTo (WinsTitle, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",1.1f));
				iTween.ScaleTo (LossesTitle, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",1.1f));
				iTween.ScaleTo (GlobalTitle, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",1.3f));
				iTween.ScaleTo (StatsTitle, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",1.3f));
				iTween.ScaleTo (LevelTitle, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",1.3f));
				iTween.ScaleTo (LevelTitle2, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",1.3f));
				iTween.ScaleTo (BackgroundStats1, iTween.Hash("time", 0.4, "y", 0.0, "easeType", "Linear", "loopType", "none", "delay",2f));
				iTween.ScaleTo (BackgroundStats2, iTween.Hash("time", 0.4, "y", 0.0, "easeType", "Linear", "loopType", "none", "delay",1.9f));
				iTween.ScaleTo (BackgroundStats3, iTween.Hash("time", 0.4, "y", 0.0, "easeType", "Linear", "loopType", "none", "delay",1.8f));
				iTween.ScaleTo (BackgroundStats4, iTween.Hash("time", 0.4, "y", 0.0, "easeType", "Linear", "loopType", "none", "delay",1.7f));
		
		
				// The menu buttons start returning at 2.2 s, and the stats objects are disabled at
				// 2.5 s, once the longest shrink has ended.
				delay=2.2f;
				StartCoroutine ("MenuAppears");
				yield return new WaitForSeconds (2.5f);
				StatsBack.SetActive (false);
				Perfection.SetActive (false);
				TotalWins.SetActive (false);
				TotalLosses.SetActive (false);
				Ratio.SetActive (false);
				TotalTime.SetActive (false);
				SlowMoTime.SetActive (false);
				BonusesTaken.SetActive (false);
				CharactersShot.SetActive (false);
				WallsHit.SetActive (false);
				EscapeAttempt.SetActive (false);
				BackgroundStats1.SetActive (false);
				BackgroundStats2.SetActive (false);
				BackgroundStats3.SetActive (false);
				BackgroundStats4.SetActive (false);
				GlobalTitle.SetActive (false);
				StatsTitle.SetActive (false);
				LevelTitle.SetActive (false);
				LevelTitle2.SetActive (false);
				WinsTitle.SetActive (false);
				LossesTitle.SetActive (false);
		
				for (int a=21; a>0; a--) {
				
						StatTitle [a].SetActive (false);
						StatWins [a].SetActive (false);
						StatLooses [a].SetActive (false);
				}
		
		}

		/// <summary>
		/// Pops in the subtitle heading, the two options and the back button 0.3 s apart.
		/// </summary>
		IEnumerator SettingsAppears ()
		{
				yield return new WaitForSeconds (delay);
				NoSubtitles.SetActive (true);
				Subtitles.SetActive (true);
				EnglishSubtitles.SetActive (true);
				SettingsBack.SetActive (true);
				iTween.ScaleTo (Subtitles, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0f));
				iTween.ScaleTo (NoSubtitles, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				iTween.ScaleTo (EnglishSubtitles, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.6f));
				iTween.ScaleTo (SettingsBack, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.9f));
				
				// The three clickable settings objects get their "UIButton" tag at 0.75 s. This is
				// earlier than the 0.9 s start of SettingsBack's own pop-in tween, so SettingsBack
				// becomes hoverable before it has grown.
				yield return new WaitForSeconds (0.75f);
				SettingsBack.tag = "UIButton";
				NoSubtitles.tag = "UIButton";
				EnglishSubtitles.tag = "UIButton";
		
		}
		/// <summary>
		/// Untags all three clickable settings objects first, then shrinks them in reverse order.
		/// MenuAppears waits 0.9 s, and the objects are disabled at 0.8 s, when the "Subtitles"
		/// shrink (0.6 s plus 0.2 s) ends.
		/// </summary>
		IEnumerator SettingsHide ()
		{
				SettingsBack.tag = "Untagged";
				NoSubtitles.tag = "Untagged";
				EnglishSubtitles.tag = "Untagged";
				iTween.ScaleTo (Subtitles, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.6));
				iTween.ScaleTo (NoSubtitles, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.4f));
				iTween.ScaleTo (EnglishSubtitles, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0.2f));
				iTween.ScaleTo (SettingsBack, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0f));
				delay = 0.9f;
				StartCoroutine ("MenuAppears");
				yield return new WaitForSeconds (0.8f);
				NoSubtitles.SetActive (false);
				Subtitles.SetActive (false);
				EnglishSubtitles.SetActive (false);
				SettingsBack.SetActive (false);
		}

		/// <summary>
		/// Uses a fixed 1 s wait instead of delay, which gives MenuHide time to finish its 1.0 s of
		/// shrinking. Level buttons pop in 0.1 s apart by index, so Level15 starts at 1.5 s.
		/// </summary>
		IEnumerator LevelsAppears ()
		{
				yield return new WaitForSeconds (1f);
				for (int a=1; a<16; a++) {
						Levels [a].SetActive (true);
						iTween.ScaleTo (Levels [a], iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 0.01, "easeType", "easeOutBack", "loopType", "none", "delay",0.1*a));
				}
				LevelsBack.SetActive (true);
				iTween.ScaleTo (LevelsBack, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",1.7));
			
				// Optional buttons are shown only when they were found in GetAllMenuElements. The
				// "Archives" header is tied to ArchiveLevel1, so it shows only when that slot
				// exists.
				for (int a=1; a<5; a++) {
						if (BonusLevel [a] != null) {
								BonusLevel [a].SetActive (true);
								iTween.ScaleTo (BonusLevel [a], iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 0.08, "easeType", "easeOutBack", "loopType", "none", "delay",1.4f+0.1f*a));
						}
						if (ArchiveLevel [a] != null) {
								ArchiveLevel [a].SetActive (true);
								iTween.ScaleTo (ArchiveLevel [a], iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 0.08, "easeType", "easeOutBack", "loopType", "none", "delay",1.4f+0.1f*a));
								if(a==1)
								{
									Archives.SetActive (true);
									iTween.ScaleTo (Archives, iTween.Hash("time", 0.3, "x", 0.08, "y", 0.08, "z", 0.08, "easeType", "easeOutBack", "loopType", "none", "delay",1.4f+0.1f*a));
								}
						}
				}
				// At 2.2 s every pop-in has ended (LevelsBack's tween runs from 1.7 s to 2.0 s),
				// and all level buttons become hoverable together.
				yield return new WaitForSeconds (2.2f);
				for (int a=1; a<16; a++) {
						Levels [a].tag = "UIButton";
				}
				LevelsBack.tag = "UIButton";
				for (int a=1; a<5; a++) {
						if (BonusLevel [a] != null) {
								BonusLevel [a].tag = "UIButton";
						}
						if (ArchiveLevel [a] != null) {
								ArchiveLevel [a].tag = "UIButton";
						}
				}
		}
	
		/// <summary>
		/// Uses delay as a running stagger counter. Level15 starts shrinking at 0.3 s and each
		/// lower index 0.1 s later, so Level1 starts at 1.7 s. The loop leaves delay at 1.8, and it
		/// is then set to 2.2 for MenuAppears.
		/// </summary>
		IEnumerator LevelsHide ()
		{
				LevelsBack.tag = "Untagged";
				for (int a=15; a>0; a--) {
						if (a == 15) {
								delay = 0.3f;
						}
						Levels [a].tag = "Untagged";
						iTween.ScaleTo (Levels [a], iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0.01, "easeType", "Linear", "loopType", "none", "delay",delay));
						delay = delay + 0.1f;
				}
				iTween.ScaleTo (LevelsBack, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 1, "easeType", "Linear", "loopType", "none", "delay",0.0f));
				for (int a=4; a>0; a--) {
						if (BonusLevel [a] != null) {
								BonusLevel [a].tag = "Untagged";
								iTween.ScaleTo (BonusLevel [a], iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0.01, "easeType", "Linear", "loopType", "none", "delay",0.1*a));
						}
						// Looks up the archive button by name rather than checking the cached
						// slot. GameObject.Find only sees active objects, so this matches shown
						// archive buttons as long as the list is still visible when this runs.
						if (GameObject.Find ("ArchiveLevel"+a) != null) {
							iTween.ScaleTo (ArchiveLevel [a], iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0.01, "easeType", "Linear", "loopType", "none", "delay",0.1*a));
								ArchiveLevel [a].tag = "Untagged";
								if(a==1)
								{
									iTween.ScaleTo (Archives, iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0.01, "easeType", "Linear", "loopType", "none", "delay",0.1*a));
								}
						}
						
				}
				delay = 2.2f;
				StartCoroutine ("MenuAppears");
				// After 2 s every shrink has ended (Level1 finishes at 1.9 s), so the level list
				// objects are disabled here.
				yield return new WaitForSeconds (2f);
				for (int a=1; a<16; a++) {
						Levels [a].SetActive (false);
				}
				for (int a=4; a>0; a--) {
						if (BonusLevel [a] != null) {
							BonusLevel [a].SetActive (false);
					}
					if (GameObject.Find ("ArchiveLevel"+a) != null) {
							ArchiveLevel [a].SetActive (false);
						if(a==1)
						{
							Archives.SetActive (false);
						}
					}
				}
				LevelsBack.SetActive (false);
		}

	/// <summary>
	/// Removes the laser and wrist, then over 1.5 s after a 0.5 s delay fades the camera color and
	/// fog color to black and pulls the fog start and end to 0 and 0.01, which fills the view with
	/// black fog. The music fades out at the same time. The scene loads at 2 s, when the visual
	/// fade is complete.
	/// </summary>
	IEnumerator LoadSelectedLevel(string LevelToLoad)
		{
		Laser.gameObject.SetActive(false);
				Wrist.SetActive (false);
				Camera1.DOColor (new Color (0, 0, 0, 1), 1.5f).SetDelay (0.5f).SetEase (Ease.Linear);
				DOTween.To(() => RenderSettings.fogColor, x => RenderSettings.fogColor = x, new Color(0, 0, 0, 1), 1.5f).SetDelay(0.5f).SetEase(Ease.Linear);
				DOTween.To(() => RenderSettings.fogEndDistance, x => RenderSettings.fogEndDistance = x, 0.01f, 1.5f).SetDelay(0.5f).SetEase(Ease.Linear);
				DOTween.To(() => RenderSettings.fogStartDistance, x => RenderSettings.fogStartDistance = x, 0.0f, 1.5f).SetDelay(0.5f).SetEase(Ease.Linear);
				MusicManager.GetComponent<MusicManager> ().StartCoroutine ("FadeOut");
				yield return new WaitForSeconds(2);
				Application.LoadLevel(LevelToLoad);
		}

		
		/// <summary>
		/// Public so outside code can start it. After 12 scaled seconds it pops in the object named
		/// "Notifications" and tags it "UIButton", so it can be hovered and then clicked through
		/// the "Notifications" case in Update.
		/// </summary>
		public IEnumerator ShowNotification ()
		{
				yield return new WaitForSeconds (12f);
				iTween.ScaleTo (GameObject.Find ("Notifications"), iTween.Hash("time", 0.3, "x", 0.065, "y", 0.065, "z", 1, "easeType", "easeOutBack", "loopType", "none", "delay",0.3f));
				GameObject.Find ("Notifications").tag = "UIButton";
		}

		/// <summary>
		/// Shrinks the notification over 0.2 s, untags it so it cannot be clicked again, and
		/// destroys it at 0.3 s. Each step finds it again by name.
		/// </summary>
		IEnumerator NofificationsHide ()
		{
				yield return new WaitForSeconds (0f);
				iTween.ScaleTo (GameObject.Find ("Notifications"), iTween.Hash("time", 0.2, "x", 0, "y", 0, "z", 0, "easeType", "Linear", "loopType", "none", "delay",0));
				GameObject.Find ("Notifications").tag = "Untagged";
				yield return new WaitForSeconds (0.3f);
				Destroy(GameObject.Find ("Notifications"));

		}

	/// <summary>
	/// Half-second lockout started on each accepted click. It uses scaled time, so it lasts longer
	/// in real time while Time.timeScale is below 1.
	/// </summary>
	IEnumerator PreventFromClicking()
	{
		CanClick = false;
		yield return new WaitForSeconds (0.5f);
		CanClick = true;
	}
	

}
