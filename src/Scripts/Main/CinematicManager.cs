using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the cinematic scenes. It starts the matching sequence, handles pause, screenshots and
/// skipping, and loads the following scene.
/// </summary>
public class CinematicManager : MonoBehaviour {

	[Header("|||||||||||||||||||||||||  GLOBAL  |||||||||||||||||||||||||")]
	public GameObject PauseMenuPrefab;
	public GameObject MusicManagerPrefab, MusicManager;
	GameObject Origin;
	int TouchCount;
	GvrViewer GvrViewer;
	public bool IsOnPause;
	[Header("|||||||||||||||||||||||||  CINEMATIC1  |||||||||||||||||||||||||")]
	public GameObject DRIFTlogo;
	public GameObject Socle1, Socle2, Socle3, Socle4, Socle5;
	public GameObject Pervert, Terroriste, Zombie, Hipster;
	public GameObject PervertParts, TerroristeParts, ZombieParts, HipsterParts;
	public GameObject Evolution1, Evolution2, Evolution3, Evolution4;
	[Header("|||||||||||||||||||||||||  CINEMATIC2  |||||||||||||||||||||||||")]
	public GameObject SamuraiAssis;
	public GameObject SamuraiAnime;
	[Header("|||||||||||||||||||||||||  CINEMATIC3  |||||||||||||||||||||||||")]
	public GameObject Scene1, Scene2, Scene3, Scene4, Scene5, Particules;
	public GameObject[] GunSmoke = new GameObject[7];
	public GameObject TitreLevelPrefab;
	GameObject Camera;

	void Start () {
		System.GC.Collect();

		// The scene must contain an object named "GvrViewerMain".
		GvrViewer = GameObject.Find("GvrViewerMain").GetComponent<GvrViewer>();
		GvrViewer.Recenter();
		Cursor.visible = false;

		Camera = this.gameObject;

		// Reuses an existing MusicManager. Otherwise it creates one and names it, so the Find
		// below succeeds.
		if(GameObject.Find("MusicManager") == null){
			GameObject instance = Instantiate(MusicManagerPrefab, this.transform.position, this.transform.rotation) as GameObject;
			instance.name = "MusicManager";
		}

		this.MusicManager = GameObject.Find("MusicManager");
		this.MusicManager.transform.position = this.gameObject.transform.position;
		this.MusicManager.GetComponent<MusicManager>().DirectStart();
	
		// Only Cinematic1 and Cinematic3 reach LoadNextLevel on their own. Cinematic2 only waits.
		// All other scenes advance only by skipping.
		switch(Application.loadedLevelName){
			case "Cinematic1": StartCoroutine("Cinematic1"); break;
			case "Cinematic2": StartCoroutine("Cinematic2"); break;
			case "Cinematic3": StartCoroutine("Cinematic3"); break;
			case "Cinematic6": PlayerPrefs.SetInt("SawFakeLevel", 0); break;
		}
	}

	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit ();

		if(Input.GetKeyDown(KeyCode.P)){
			// The counter is kept in PlayerPrefs and incremented before use, so file names
			// continue from earlier runs and the first is Image1.png. The file is captured at six
			// times the screen resolution.
			PlayerPrefs.SetInt("ScreenshotNumber", PlayerPrefs.GetInt("ScreenshotNumber") + 1);
			Application.CaptureScreenshot("Image" + (PlayerPrefs.GetInt("ScreenshotNumber")) + ".png", 6);
		}

		// IsOnPause stops a second pause menu. It is never cleared in this class.
		if(GvrController.AppButtonDown && !IsOnPause){
			OnPause();
		}

		// The first press opens a 0.75 s window. Later presses only add to the count.
		if ((Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0) || GvrController.ClickButtonDown)){
			if(TouchCount == 0)
				StartCoroutine("SkipCinematic");
			
			TouchCount++;
		}  
	}

	void OnPause(){
		IsOnPause = true;
		// A time scale of 0 freezes the WaitForSeconds sequences. SkipCinematic uses real time, so
		// it keeps running.
		Time.timeScale = 0;
		Origin = this.gameObject;
		Instantiate(PauseMenuPrefab, Origin.transform.position, Origin.transform.rotation);
	}

	IEnumerator SkipCinematic(){

		yield return StartCoroutine (CoroutineUtilities.WaitForRealTime (0.75f));

		// With fewer than three presses the count resets, and the next press opens a new window.
		if(TouchCount >= 3){
			// The panel is set to opaque black to cover the scene while the next one loads.
			GameObject.Find("FadePanel").GetComponent<UnityEngine.UI.Image>().color = new Color (0f,0f,0f,1f);
			GameObject.Find("FadePanel").GetComponent<UnityEngine.UI.Image>().enabled = true;
			LoadNextLevel();

		}else{
			TouchCount = 0;
		}
	}
	
	/// <summary>
	/// About 59.5 s of scaled time from start until Level1 loads. Pausing stretches it.
	/// </summary>
	IEnumerator Cinematic1(){

		yield return new WaitForSeconds(19.0f);
		
		DRIFTlogo.SetActive(true);
		
		yield return new WaitForSeconds(10.0f);
		
		// Plinths rise in the order 2, 3, 1, 4 and later sink in the same order. Each tween scales
		// y only.
		Socle2.SetActive(true);
		iTween.ScaleTo(Socle2, iTween.Hash("time",1.0f, "y", 1, "easeType","easeOut"));
		yield return new WaitForSeconds(0.25f);

		Socle3.SetActive(true);
		iTween.ScaleTo(Socle3, iTween.Hash("time",1.0f, "y", 1, "easeType","easeOut"));
		yield return new WaitForSeconds(0.25f);	

		Socle1.SetActive(true);
		iTween.ScaleTo(Socle1, iTween.Hash("time",1.0f, "y", 1, "easeType","easeOut"));
		yield return new WaitForSeconds(0.25f);

		Socle4.SetActive(true);
		iTween.ScaleTo(Socle4, iTween.Hash("time",1.0f, "y", 1, "easeType","easeOut"));
		yield return new WaitForSeconds(0.7f);
			
		Terroriste.SetActive(true);
		yield return new WaitForSeconds(0.8f);
			
		Zombie.SetActive(true);
		yield return new WaitForSeconds(0.8f);
			
		Pervert.SetActive(true);
		yield return new WaitForSeconds(0.8f);
			
		Hipster.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		Camera.GetComponent<Camera>().backgroundColor = Color.black;
		yield return new WaitForSeconds(0f);
			
		// Each figure is swapped for its parts object as its plinth sinks.
		TerroristeParts.SetActive(true);
		Terroriste.SetActive(false);
		iTween.ScaleTo(Socle2, iTween.Hash("time",1.0f, "y", 0, "easeType","easeIn"));
		yield return new WaitForSeconds(0.5f);
			
		ZombieParts.SetActive(true);
		Zombie.SetActive(false);
		iTween.ScaleTo(Socle3, iTween.Hash("time",1.0f, "y", 0, "easeType","easeIn"));
		yield return new WaitForSeconds(0.6f);
			
		PervertParts.SetActive(true);
		Pervert.SetActive(false);
		iTween.ScaleTo(Socle1, iTween.Hash("time",1.0f, "y", 0, "easeType","easeIn"));
		yield return new WaitForSeconds(0.7f);
			
		HipsterParts.SetActive(true);
		Hipster.SetActive(false);
		iTween.ScaleTo(Socle4, iTween.Hash("time",1.0f, "y", 0, "easeType","easeIn"));
		yield return new WaitForSeconds(1.0f);
		Socle1.SetActive(false);
		Socle2.SetActive(false);
		Socle3.SetActive(false);
		Socle4.SetActive(false);
		yield return new WaitForSeconds(0.5f);
			
		Socle5.SetActive(true);
		iTween.ScaleTo(Socle5, iTween.Hash("time",2.0f, "y", 27.0f, "easeType","easeOut"));
		yield return new WaitForSeconds(2.0f);
			
		Evolution1.SetActive(true);
		yield return new WaitForSeconds(0.8f);
			
		Evolution2.SetActive(true);
		yield return new WaitForSeconds(0.8f);
			
		Evolution3.SetActive(true);
		yield return new WaitForSeconds(0.8f);
			
		Evolution4.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		
		Evolution4.SetActive(false);
		Evolution3.SetActive(false);
		Evolution2.SetActive(false);
		Evolution1.SetActive(false);
		HipsterParts.SetActive(false);
		ZombieParts.SetActive(false);
		TerroristeParts.SetActive(false);
		PervertParts.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		
		iTween.ScaleTo(Socle5, iTween.Hash("time",1.0f, "y", 0, "easeType","easeIn"));
		yield return new WaitForSeconds(1.0f);
		Socle5.SetActive(false);
		
		yield return new WaitForSeconds(11.0f);

		// The title prefab is spawned at the camera's position and rotation, 2 s before the scene
		// changes.
		Instantiate (TitreLevelPrefab, new Vector3(Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z), Quaternion.Euler(Camera.transform.rotation.eulerAngles.x, Camera.transform.rotation.eulerAngles.y, Camera.transform.rotation.eulerAngles.z));
		yield return new WaitForSeconds(2.0f);

		LoadNextLevel ();
	}

	IEnumerator Cinematic2(){
		yield return new WaitForSeconds(10.0f);
	}

	IEnumerator Cinematic2Step2(){
		yield return new WaitForSeconds(10.0f);
	}

	IEnumerator Cinematic2Step3(){
		yield return new WaitForSeconds(10.0f);
	}

	/// <summary>
	/// Scene objects appear 1 s apart from 13 s on. The next level loads at about 32 s.
	/// </summary>
	IEnumerator Cinematic3(){
		
		yield return new WaitForSeconds(13.0f);
		
		Scene1.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		Scene2.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		Scene3.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		Scene4.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		Scene5.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		GunSmoke[0].SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		GunSmoke[3].SetActive(true);
		
		yield return new WaitForSeconds(0.7f);
		GunSmoke[6].SetActive(true);

		yield return new WaitForSeconds(0.2f);
		GunSmoke[5].SetActive(true);
		
		yield return new WaitForSeconds(0.9f);
		GunSmoke[2].SetActive(true);
		GunSmoke[7].SetActive(true);
		
		yield return new WaitForSeconds(0.4f);
		GunSmoke[4].SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		GunSmoke[1].SetActive(true);

		yield return new WaitForSeconds(9.0f);

		Instantiate (TitreLevelPrefab, new Vector3(Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z), Quaternion.Euler(Camera.transform.rotation.eulerAngles.x, Camera.transform.rotation.eulerAngles.y, Camera.transform.rotation.eulerAngles.z));
		
		System.GC.Collect();
		yield return new WaitForSeconds(2.0f);

		LoadNextLevel ();

	}

	/// <summary>
	/// MusicManager is unparented first, because as a child it would be destroyed along with this
	/// object.
	/// </summary>
	void LoadNextLevel(){
		this.MusicManager.transform.parent = null;

		// Cinematic16 leads to MenuShort. Scenes not listed load nothing.
		switch(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name){
			case "Cinematic1": UnityEngine.SceneManagement.SceneManager.LoadScene("Level1");  break;
			case "Cinematic2": UnityEngine.SceneManagement.SceneManager.LoadScene("Level2"); break;
			case "Cinematic3": UnityEngine.SceneManagement.SceneManager.LoadScene("Level3"); break;
			case "Cinematic4": UnityEngine.SceneManagement.SceneManager.LoadScene("Level4"); break;
			case "Cinematic5": UnityEngine.SceneManagement.SceneManager.LoadScene("Level5"); break;
			case "Cinematic6": UnityEngine.SceneManagement.SceneManager.LoadScene("Level6"); break;
			case "Cinematic7": UnityEngine.SceneManagement.SceneManager.LoadScene("Level7"); break;
			case "Cinematic8": UnityEngine.SceneManagement.SceneManager.LoadScene("Level8"); break;
			case "Cinematic9": UnityEngine.SceneManagement.SceneManager.LoadScene("Level9"); break;
			case "Cinematic10": UnityEngine.SceneManagement.SceneManager.LoadScene("Level10"); break;
			case "Cinematic11": UnityEngine.SceneManagement.SceneManager.LoadScene("Level11"); break;
			case "Cinematic12": UnityEngine.SceneManagement.SceneManager.LoadScene("Level12"); break;
			case "Cinematic13": UnityEngine.SceneManagement.SceneManager.LoadScene("Level13"); break;
			case "Cinematic14": UnityEngine.SceneManagement.SceneManager.LoadScene("Level14"); break;
			case "Cinematic15": UnityEngine.SceneManagement.SceneManager.LoadScene("Level15"); break;
			case "Cinematic16": UnityEngine.SceneManagement.SceneManager.LoadScene("MenuShort"); break;
		}
	}
}
