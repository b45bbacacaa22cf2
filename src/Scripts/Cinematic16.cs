/*
 * Drives a timed cutscene through one chain of coroutines. Start finds the player and A, then
 * Animation steps through numbered sequences with fixed waits, moving doors, toggling objects and
 * tweening A. Every frame, Update copies A's x position into the overlay image's alpha and time's
 * x position into Time.timeScale, so tweening either object along x fades the overlay or slows the
 * game clock. Near its end, Animation starts Timer, which plays a DOTweenPath, pulses the time
 * scale many times and finally loads the Menu scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Cinematic16 : MonoBehaviour {

	private GameObject Player;
	public GameObject Door1;
	public GameObject Door2;
	public GameObject Door3;
	public GameObject Walter;
	public GameObject Perso1;
	public GameObject Perso2;
	public GameObject Casquette1;
	public GameObject Casquette2;
	public GameObject DeadMan;
	public GameObject Ombre;
	public GameObject Chariot1;
	public GameObject Chariot2;
	public GameObject Chariot1visu;
	public GameObject Chariot2visu;
	public Animator Animation1;
	public Animator Animation2;
	public Image OverlayColor;
	/// <summary>
	/// Its x position becomes Time.timeScale every frame, and Timer only tweens it to values
	/// between 0.1 and 1.
	/// </summary>
	public GameObject time;
	/// <summary>
	/// Its x position is read each frame as the overlay alpha, and every tween on it in this class
	/// targets a value from 0 to 1.
	/// </summary>
	private GameObject A;

	void Start ()
	{

		Player = GameObject.Find("Player");
		A = GameObject.Find("A");

		StartCoroutine("Animation");
	}

	void Update ()
	{
		// Only alpha is driven here and RGB is kept. Assigning OverlayColor.color elsewhere
		// therefore changes the tint, while A still controls the opacity from the next frame on.
		OverlayColor.color = new Color(OverlayColor.color.r, OverlayColor.color.g, OverlayColor.color.b, A.transform.position.x);

		// This runs every frame, so it overrides any other Time.timeScale value set in this scene.
		// While time sits at x 0.1, the game runs at a tenth of normal speed.
		Time.timeScale = time.transform.position.x;
	}

	/// <summary>
	/// MoveBy is relative, so OpenDoor1 and CloseDoor1 must alternate. After the Open, Close, Open
	/// order used by Animation, Door1 ends 10 units left of its start, and Ombre's x scale ends at
	/// 0.
	/// </summary>
	private void OpenDoor1()
	{
		iTween.MoveBy(Door1, iTween.Hash("time", 2.5f, "x", -10, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));

		iTween.ScaleTo(Ombre, iTween.Hash("time", 2.5f, "x", 0, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));
	}

	private void CloseDoor1()
	{
		iTween.MoveBy(Door1, iTween.Hash("time", 2.5f, "x", 10, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));

		iTween.ScaleTo(Ombre, iTween.Hash("time", 2.5f, "x", 1, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));

		// Closing also tweens A to 0.8, darkening the overlay to 80% opacity.
		iTween.MoveTo(A, iTween.Hash("time", 2.5f, "x", 0.8f, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));
	}

	private void OpenDoor2()
	{
		// iTween RotateBy amounts are fractions of a full turn, so 0.25 and -0.25 swing the two
		// doors 90 degrees in opposite directions.
		iTween.RotateBy(Door2, iTween.Hash("time", 1.0f, "z", -0.25f, "easeType", "easeOutBack", "loopType", "none", "delay", 0.0f));
		iTween.RotateBy(Door3, iTween.Hash("time", 1.0f, "z", 0.25f, "easeType", "easeOutBack", "loopType", "none", "delay", 0.0f));
	}

	/// <summary>
	/// Each wait counts from the previous step, so a sequence's start is the sum of the waits
	/// before it. For example, SEQUENCE 3 begins about 0.1 + 8.5 + 13 = 21.6 seconds in.
	/// </summary>
	private IEnumerator Animation()
	{
		yield return new WaitForSeconds(0.1f);

		GameObject.Find("WalterVoice").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(8.5f); //SEQUENCE 2
		Animation1.SetBool("AnimIsOn", true);
		iTween.MoveTo(A, iTween.Hash("time", 5.0f, "x", 0, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));

		yield return new WaitForSeconds(13f); //SEQUENCE 3
		OpenDoor1();
		// With the 4 s delay, this tween starts after the 2.5 s door slide has finished and takes
		// 3 s to bring the overlay to 0.35 alpha.
		iTween.MoveTo(A, iTween.Hash("time", 3.0f, "x", 0.35f, "easeType", "easeInOutQuint", "loopType", "none", "delay", 4.0f));

		yield return new WaitForSeconds(14.3f); //SEQUENCE 4
		CloseDoor1();

		yield return new WaitForSeconds(15f); //SEQUENCE 5
		OpenDoor1();
		iTween.MoveTo(A, iTween.Hash("time", 2.5f, "x", 0.35f, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));
		// While the door reopens, the Perso and Casquette objects are hidden, Walter is shown and
		// Chariot1visu is swapped for Chariot2visu. Player is reparented to Chariot2, so it
		// follows that object from now on.
		Perso1.SetActive(false);
		Perso2.SetActive(false);
		Casquette1.SetActive(false);
		Casquette2.SetActive(false);
		Walter.SetActive(true);
		Player.transform.parent = Chariot2.transform;
		Chariot1visu.SetActive(false);
		Chariot2visu.SetActive(true);

		yield return new WaitForSeconds(0.5f); //SEQUENCE 6
		DeadMan.SetActive(true);
		Animation2.SetBool("AnimIsOn", true);
		// The 30 s delay makes A return to 0 only 30 s from now. That is well inside the 64.2 s
		// wait that follows.
		iTween.MoveTo(A, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 30.0f));

		yield return new WaitForSeconds(64.2f); //SEQUENCE 7
		OpenDoor2();
		// The overlay becomes white at alpha 0, matching A's value of 0 at this point. The tween
		// on A to 1 then fades the view to white over one second.
		OverlayColor.color = new Color(1, 1, 1, 0);
		iTween.MoveTo(A, iTween.Hash("time", 1.0f, "x", 1, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));

		yield return new WaitForSeconds(1f); //SEQUENCE 8
		// Camera background and fog turn white, with fog from 25 to 50 units, so the scene is
		// white when the overlay clears.
		GetComponent<Camera>().backgroundColor = new Color(1, 1, 1, 1);
		RenderSettings.fogColor = new Color(1, 1, 1, 1);
		RenderSettings.fogStartDistance = 25f;
		RenderSettings.fogEndDistance = 50f;

		yield return new WaitForSeconds(1.5f); //SEQUENCE 9
		// The rig is reparented before being snapped to Voyage's position, so it rides along when
		// Timer plays Voyage's DOTweenPath.
		GameObject.Find("OVRCameraRig").transform.parent = GameObject.Find("Voyage").transform;
		GameObject.Find("OVRCameraRig").transform.position = GameObject.Find("Voyage").transform.position;
		gameObject.GetComponent<AudioSource>().Play();
		// Timer runs alongside, while this coroutine's last step tweens A back to 0, uncovering
		// the scene.
		StartCoroutine("Timer");

		iTween.MoveTo(A, iTween.Hash("time", 1.0f, "x", 0, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));
	}

	/// <summary>
	/// Alternates time between a slow value (0.1, 0.25 or 0.3) and 1. ignoretimescale makes each
	/// 0.5 s tween run in real seconds; without it, a tween at scale 0.1 would crawl. The
	/// WaitForSeconds calls count scaled time, so a wait spent mostly at scale 0.1 lasts up to ten
	/// times its nominal length in real time.
	/// </summary>
	IEnumerator Timer()
	{
		GameObject.Find("Voyage").GetComponent<DOTweenPath>().DOPlay();

		yield return new WaitForSeconds(5.5f); //SEQUENCE 10

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.1f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.8f); //SEQUENCE 11

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1.5f); //SEQUENCE 12

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.3f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.75f); //SEQUENCE 13

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1.5f); //SEQUENCE 14

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.1f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 15

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 16

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.3f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.8f); //SEQUENCE 17

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1.5f); //SEQUENCE 18

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.1f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 19

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 20

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.25f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 21

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1.3f); //SEQUENCE 22

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.1f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 23

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.6f); //SEQUENCE 24

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.25f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 25

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(1f); //SEQUENCE 26

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.1f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.75f); //SEQUENCE 27

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.8f); //SEQUENCE 28

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.25f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.7f); //SEQUENCE 29

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.9f); //SEQUENCE 30

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 0.1f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(0.75f); //SEQUENCE 31

			iTween.MoveTo(time, iTween.Hash("time", 0.5f, "x", 1f, "easeType", "easeInExpo", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(2f); //SEQUENCE 32

			// This last slowdown is linear over 2.5 s, unlike the quick easeOutExpo drops before
			// it.
			iTween.MoveTo(time, iTween.Hash("time", 2.5f, "x", 0.1f, "easeType", "linear", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));

			yield return new WaitForSeconds(3f); //SEQUENCE 33 - 34

			// The zero-length tween snaps time back to 1 before the scene change, since
			// Time.timeScale is global and would otherwise carry into Menu. The black, transparent
			// overlay then fades to opaque as A rises to 1.
			iTween.MoveTo(time, iTween.Hash("time", 0.0f, "x", 1f, "easeType", "linear", "loopType", "none", "delay", 0.0f, "ignoretimescale", true));
			OverlayColor.color = new Color(0, 0, 0, 0);
			iTween.MoveTo(A, iTween.Hash("time", 2.5f, "x", 1, "easeType", "easeInOutQuint", "loopType", "none", "delay", 0.0f));

		yield return new WaitForSeconds(3f); //SEQUENCE 35

		SceneManager.LoadScene("Menu");

	}
}
