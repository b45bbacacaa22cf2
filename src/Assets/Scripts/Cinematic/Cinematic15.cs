/*
 * Plays a timed cinematic sequence and then loads the scene "Level15". Start hands control to the
 * Story coroutine, which starts the other coroutines in turn. ChoregraphyOn grows two banks of
 * cubes and launches Loop, a self-restarting pulse that stops once Story clears CanLoop;
 * ChoregraphyOff collapses the banks again; Ending winds everything down and switches scene. The
 * camera background colour is shared state held as the x positions of three scene objects R, G and
 * B, so any iTween move of those objects becomes a colour fade. Update copies them into the
 * camera, and into the fog once Ending sets FogTransition. Every step runs on fixed waits, so
 * changing one delay shifts all later steps.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Attached to a scene object. The inspector-assigned arrays are read by fixed index with no bounds
/// checks, so each index named in the coroutines has to be filled.
/// </summary>
public class Cinematic15 : MonoBehaviour {

	/// <summary>
	/// UI root that Story slowly enlarges by a factor of 1.2 in x and y during the photo sequence.
	/// </summary>
	public GameObject CanvasUI;
	/// <summary>
	/// Particle object switched on after the photo screen closes; Ending sets its emission rate to
	/// zero so it stops spawning.
	/// </summary>
	public GameObject Particles;

	/// <summary>
	/// Panel that Story opens by tweening x and then y scale up, and closes by tweening y down
	/// first and then x to zero.
	/// </summary>
	public GameObject PhotoScreen;

	/// <summary>
	/// Images flashed one at a time by Story, indices 0 through 25, each switched off as the next
	/// is switched on.
	/// </summary>
	public GameObject[] Photo = new GameObject[15];
	/// <summary>
	/// Story activates element 0 first and scales it, then elements 1 through 15 one per 0.2 s;
	/// Ending sends element 0 forward by +100 on z and the rest back by -30.
	/// </summary>
	public GameObject[] Poulpes = new GameObject[15];

	/// <summary>
	/// Indices 0 through 10 appear one per 0.2 s near the end of Story and vanish in the same
	/// order, at the same pace, in Ending.
	/// </summary>
	public GameObject[] BoiteWalter = new GameObject[11];

	/// <summary>
	/// Four particle objects that Story turns on in a staggered burst and Ending tells to stop
	/// emitting.
	/// </summary>
	public GameObject[] Sonars = new GameObject[4];


	/// <summary>
	/// Target x scale for the pulsing cubes in Loop. Each cycle that restarts lowers it by 0.35
	/// (11, 10.65, 10.3, …), so the pulse narrows while z stays at 11.
	/// </summary>
	float LoopScaleX = 11f;
	
	/// <summary>
	/// Lower cube bank. Indices whose remainder by 5 is 1, 2 or 3 (1–3, 6–8, … 41–43) belong to
	/// ChoregraphyOn/Off, and remainders 0 and 4 (0, 4, 5, 9, … 40, 44) belong to Loop. The two
	/// sets of tweens therefore never target the same cube.
	/// </summary>
	public GameObject[] CubeBas = new GameObject[40];
	/// <summary>
	/// Upper cube bank, split into the same index sets as CubeBas and driven by identical timings.
	/// </summary>
	public GameObject[] CubeHauts = new GameObject[40];
	/// <summary>
	/// Read by Loop at the end of each cycle. Start sets it true and Story clears it, after which
	/// Loop finishes its current cycle and does not restart.
	/// </summary>
	bool CanLoop;

	/// <summary>
	/// Colour proxies: R, G and B store the red, green and blue channels of the camera background
	/// in their x positions, in the 0–1 range that Color uses.
	/// </summary>
	GameObject R;
	GameObject G;
	GameObject B;

	/// <summary>
	/// Prefab that Ending spawns at the camera's pose shortly before the scene change.
	/// </summary>
	public GameObject TitreLevelPrefab;

	/// <summary>
	/// Camera found under the name "CenterEyeAnchor". Its background colour is rewritten every
	/// frame from R, G and B, and Ending uses its pose to place the title prefab.
	/// </summary>
	Camera Camera1;

	/// <summary>
	/// Set by Ending; once it is true, Update ties the fog colour to the background and shrinks the
	/// fog distances.
	/// </summary>
	bool FogTransition;
	
	/// <summary>
	/// Seeds the colour proxies from the camera's current background before Update starts
	/// overwriting it, so the first frame keeps the colour the scene was authored with.
	/// </summary>
	void Start()
	{
		// GameObject.Find returns only active objects, so these four names must exist and be
		// active when the scene starts, or the later dereferences throw.
		Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();
		R = GameObject.Find("R");
		G = GameObject.Find("G");
		B = GameObject.Find("B");

		// Copies each channel into an x position so the colour can be animated with ordinary
		// position tweens.
		R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
		G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
		B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);
		// StartCoroutine runs Story up to its first yield straight away. CanLoop is still set
		// before Loop ever reads it, because Loop's first check comes after almost a second of
		// waits.
		StartCoroutine("Story");
		CanLoop = true;
	}

	/// <summary>
	/// Runs every frame, making the camera background follow the current R, G and B positions, and
	/// the fog as well during the fog transition.
	/// </summary>
	void Update()
	{
		// Rebuilt from the proxies every frame, so setting backgroundColor directly elsewhere
		// would be overwritten on the next frame.
		Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);

		if (FogTransition)
		{
			// Keeps the fog the same colour as the background so distant objects fade into it.
			RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);
			// Shrinks the fog range by a fixed step per frame until the start distance reaches
			// 0.1, so the time taken varies with frame rate. From a start distance of 1.0, about
			// 30 frames reach the limit and the end distance drops by about 5.4 over that time.
			// Unity uses these distances for linear fog.
			if (RenderSettings.fogStartDistance > 0.1)
			{
				RenderSettings.fogStartDistance -= 0.03f;
				RenderSettings.fogEndDistance -= 0.18f;
			}
		}
	}

	/// <summary>
	/// Master timeline, with a rough clock from its start. The cubes move from 0 s, the photo
	/// screen opens at 6 s and the flashes run from 7 s to about 13.5 s. The screen closes and the
	/// colour fade is queued at 14.5 s, and the pulse loop is told to stop at 24.5 s. The sonars,
	/// the crane fade and the reveal rows follow, and Ending starts at about 55.6 s, plus frame
	/// rounding on each wait.
	/// </summary>
	IEnumerator Story() 
	{
		// Started first so that the cube choreography and the pulse loop run during the 6 s wait
		// below.
		StartCoroutine("ChoregraphyOn");
		yield return new WaitForSeconds(6);
		// The x tween runs from 0 to 0.3 s and the y tween is delayed 0.3 s. The screen therefore
		// opens as a thin horizontal bar first and then grows vertically until 0.75 s.
		iTween.ScaleTo(PhotoScreen, iTween.Hash("time", 0.3f, "x", 1641.363f, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(PhotoScreen, iTween.Hash("time", 0.45f, "y", 929.3915f, "easeType", "easeOut", "loopType", "none", "delay", 0.3));
		// Waits past the 0.75 s opening before the images start.
		yield return new WaitForSeconds(1);
			// ScaleBy multiplies the current scale, so this enlarges the canvas by 20% over 6 s,
			// roughly the span of the flashes that follow.
			iTween.ScaleBy(CanvasUI, iTween.Hash("time", 6, "x", 1.2f, "y" , 1.2f, "easeType", "linear", "loopType", "none", "delay", 0));
		// Each image stays on 0.01 s less than the one before, from 0.30 s for index 0 down to
		// 0.06 s for index 24, 4.5 s in total. Index 25 is then held for 2 s.
		Photo[0].SetActive (true);
		yield return new WaitForSeconds(0.3f);
		Photo [0].SetActive (false);
		Photo [1].SetActive (true);
		yield return new WaitForSeconds(0.29f);
		Photo [1].SetActive (false);
		Photo [2].SetActive (true);
		yield return new WaitForSeconds(0.28f);
		Photo [2].SetActive (false);
		Photo [3].SetActive (true);
		yield return new WaitForSeconds(0.27f);
		Photo [3].SetActive (false);
		Photo [4].SetActive (true);
		yield return new WaitForSeconds(0.26f);
		Photo [4].SetActive (false);
		Photo [5].SetActive (true);
		yield return new WaitForSeconds(0.25f);
		Photo [5].SetActive (false);
		Photo [6].SetActive (true);
		yield return new WaitForSeconds(0.24f);
		Photo [6].SetActive (false);
		Photo [7].SetActive (true);
		yield return new WaitForSeconds(0.23f);
		Photo [7].SetActive (false);
		Photo [8].SetActive (true);
		yield return new WaitForSeconds(0.22f);
		Photo [8].SetActive (false);
		Photo [9].SetActive (true);
		yield return new WaitForSeconds(0.21f);
		Photo [9].SetActive (false);
		Photo [10].SetActive (true);
		yield return new WaitForSeconds(0.2f);
		Photo [10].SetActive (false);
		Photo [11].SetActive (true);
		yield return new WaitForSeconds(0.19f);
		Photo [11].SetActive (false);
		Photo [12].SetActive (true);
		yield return new WaitForSeconds(0.18f);
		Photo [12].SetActive (false);
		Photo [13].SetActive (true);
		yield return new WaitForSeconds(0.17f);
		Photo [13].SetActive (false);
		Photo [14].SetActive (true);
		yield return new WaitForSeconds(0.16f);
		Photo [14].SetActive (false);
		Photo [15].SetActive (true);
		yield return new WaitForSeconds(0.15f);
		Photo [15].SetActive (false);
		Photo [16].SetActive (true);
		yield return new WaitForSeconds(0.14f);
		Photo [16].SetActive (false);
		Photo [17].SetActive (true);
		yield return new WaitForSeconds(0.13f);
		Photo [17].SetActive (false);
		Photo [18].SetActive (true);
		yield return new WaitForSeconds(0.12f);
		Photo [18].SetActive (false);
		Photo [19].SetActive (true);
		yield return new WaitForSeconds(0.11f);
		Photo [19].SetActive (false);
		Photo [20].SetActive (true);
		yield return new WaitForSeconds(0.10f);
		Photo [20].SetActive (false);
		Photo [21].SetActive (true);
		yield return new WaitForSeconds(0.09f);
		Photo [21].SetActive (false);
		Photo [22].SetActive (true);
		yield return new WaitForSeconds(0.08f);
		Photo [22].SetActive (false);
		Photo [23].SetActive (true);
		yield return new WaitForSeconds(0.07f);
		Photo [23].SetActive (false);
		Photo [24].SetActive (true);
		yield return new WaitForSeconds(0.06f);
		Photo [24].SetActive (false);
		Photo [25].SetActive (true);
		// The final image stays on much longer than the accelerating flashes before it.
		yield return new WaitForSeconds(2f);
		Photo [25].SetActive (false);
		// Reverse of the opening: y collapses to 10 during 0–0.3 s, then x shrinks to 0 from 0.3 s
		// to 0.75 s.
		iTween.ScaleTo(PhotoScreen, iTween.Hash("time", 0.45f, "x", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.3));
		iTween.ScaleTo(PhotoScreen, iTween.Hash("time", 0.3f, "y", 10, "easeType", "easeIn", "loopType", "none", "delay", 0));
		// Lets the closing tween finish before the next phase.
		yield return new WaitForSeconds(1);
		Particles.SetActive(true);
		// Collapses the cube groups that ChoregraphyOn grew, using the same stagger.
		StartCoroutine("ChoregraphyOff");
		// Moving the proxies fades the background. With a 5 s delay and a 15 s duration, the
		// colour runs from its starting value to (0, 0, 0.2) between about 19.5 s and 34.5 s on
		// the Story clock.
		iTween.MoveTo(R, iTween.Hash("time", 15, "x", 0, "easeType", "linear", "loopType", "none", "delay", 5));
		iTween.MoveTo(G, iTween.Hash("time", 15, "x", 0, "easeType", "linear", "loopType", "none", "delay", 5));
		iTween.MoveTo(B, iTween.Hash("time", 15, "x", 0.2f, "easeType", "linear", "loopType", "none", "delay", 5));

		      // At this point only the pulse loop is still animating the cubes. Clearing CanLoop
		      // lets its current cycle finish and stops further restarts.
		      yield return new WaitForSeconds(10);
		      CanLoop = false;
		      Poulpes[0].SetActive (true);
		      // Grows element 0 to 1.2 times its scale over 8 s while the sonars start below.
		      iTween.ScaleBy(Poulpes[0], iTween.Hash("time", 8, "x", 1.2f, "y", 1.2f, "z", 1.2f, "easeType", "linear", "loopType", "none", "delay", 0));
		      yield return new WaitForSeconds(4);
		      // Staggered start at 0 s, 0.4 s, 1.4 s and 1.9 s after the first sonar.
		      Sonars[0].SetActive (true);
		      yield return new WaitForSeconds(0.4f);
		      Sonars[1].SetActive (true);
		      yield return new WaitForSeconds(1);
		      Sonars[2].SetActive (true);
		      yield return new WaitForSeconds(0.5f);
		      Sonars[3].SetActive (true);
		      yield return new WaitForSeconds(10);
		      // Fades the object named "Crane" to alpha 0.2 over 3 s, and Ending restores alpha 1.
		      // Find runs at call time, so the object must be active then.
		      iTween.ColorTo(GameObject.Find("Crane"), iTween.Hash("time", 3, "a", 0.2f, "easeType", "linear", "loopType", "none", "delay", 0));
		      yield return new WaitForSeconds(10);
		      // Reveals indices 0–10 in 0.2 s steps (2.2 s for the row), then Poulpes 1–15 at the
		      // same rate (3 s).
		      BoiteWalter[0].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[1].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[2].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[3].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[4].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[5].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[6].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[7].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[8].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[9].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      BoiteWalter[10].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[1].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[2].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[3].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[4].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[5].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[6].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[7].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[8].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[9].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[10].SetActive (true);
		      yield return new WaitForSeconds(0.2f);
		      Poulpes[11].SetActive (true);
		       yield return new WaitForSeconds(0.2f);
		       Poulpes[12].SetActive (true);
		       yield return new WaitForSeconds(0.2f);
		       Poulpes[13].SetActive (true);
		       yield return new WaitForSeconds(0.2f);
		       Poulpes[14].SetActive (true);
		       yield return new WaitForSeconds(0.2f);
		       Poulpes[15].SetActive (true);
		       yield return new WaitForSeconds(0.2f);
		       
		       // Started after the last reveal and its 0.2 s wait; Story ends here.
		       StartCoroutine("Ending");
	}

	/// <summary>
	/// Grows the cubes of both banks whose index has remainder 1, 2 or 3 by 5 to 11 on x and z.
	/// They go in nine groups of three, with group k delayed 0.3·k s, so the last group starts at
	/// 2.4 s and finishes at 2.8 s. The y scale is left as it was.
	/// </summary>
	IEnumerator ChoregraphyOn()
	{
		// Yielding first defers the tweens and the start of Loop by one frame after Story calls
		// this.
		yield return new WaitForSeconds(0);
		// The pulse runs on the other index set of the same banks, alongside this choreography.
		StartCoroutine("Loop");
		iTween.ScaleTo(CubeBas[1], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[2], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[3], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[6], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[7], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[8], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[11], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[12], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[13], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[16], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeBas[17], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeBas[18], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeBas[21], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeBas[22], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeBas[23], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeBas[26], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeBas[27], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeBas[28], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeBas[31], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeBas[32], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeBas[33], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeBas[36], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeBas[37], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeBas[38], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeBas[41], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeBas[42], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeBas[43], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));

		// The upper bank uses exactly the same groups and delays, so both banks move in step.
		iTween.ScaleTo(CubeHauts[1], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[2], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[3], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[6], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[7], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[8], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[11], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[12], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[13], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[16], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeHauts[17], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeHauts[18], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeHauts[21], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeHauts[22], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeHauts[23], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeHauts[26], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeHauts[27], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeHauts[28], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeHauts[31], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeHauts[32], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeHauts[33], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeHauts[36], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeHauts[37], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeHauts[38], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeHauts[41], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeHauts[42], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeHauts[43], iTween.Hash("time", 0.4f, "x", 11, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
	}
	/// <summary>
	/// Mirror of ChoregraphyOn, using the same groups and 0.3 s stagger but scaling x and z to 0
	/// with the same easeOut curve. The wave therefore sweeps away in the order it arrived.
	/// </summary>
	IEnumerator ChoregraphyOff()
	{
		// Defers the collapse by one frame after Story calls this.
		yield return new WaitForSeconds(0);
		iTween.ScaleTo(CubeBas[1], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[2], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[3], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[6], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[7], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[8], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[11], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[12], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[13], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[16], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeBas[17], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeBas[18], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeBas[21], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeBas[22], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeBas[23], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeBas[26], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeBas[27], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeBas[28], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeBas[31], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeBas[32], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeBas[33], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeBas[36], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeBas[37], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeBas[38], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeBas[41], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeBas[42], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeBas[43], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));

		iTween.ScaleTo(CubeHauts[1], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[2], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[3], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[6], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[7], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[8], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[11], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[12], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[13], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[16], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeHauts[17], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeHauts[18], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 0.9f));
		iTween.ScaleTo(CubeHauts[21], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeHauts[22], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeHauts[23], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.2f));
		iTween.ScaleTo(CubeHauts[26], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeHauts[27], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeHauts[28], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(CubeHauts[31], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeHauts[32], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeHauts[33], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 1.8f));
		iTween.ScaleTo(CubeHauts[36], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeHauts[37], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeHauts[38], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(CubeHauts[41], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeHauts[42], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
		iTween.ScaleTo(CubeHauts[43], iTween.Hash("time", 0.4f, "x", 0, "z", 0, "easeType", "easeOut", "loopType", "none", "delay", 2.4f));
	}

	/// <summary>
	/// One pulse cycle on the cubes whose index has remainder 0 or 4 by 5, restarted by itself
	/// while CanLoop is true. The cubes go in nine pairs, with pair k (indices 5k and 5k+4)
	/// starting at 0.1·k s: it grows for 0.15 s, stays for 0.3 s, then shrinks for 0.15 s, so the
	/// wave travels along the bank. Pair 8 shrinks at 1.25–1.4 s, overlapping the next cycle, but
	/// its next growth only starts at 1.7 s, so a pair's growth and shrinking never run at the same
	/// time.
	/// </summary>
	IEnumerator Loop()
	{
		// One-frame deferral. Each restart adds it, so the real period is 0.9 s plus a frame.
		yield return new WaitForSeconds(0);

		// LoopScaleX is read when the tween is created, so a change to it takes effect from the
		// next cycle.
		iTween.ScaleTo(CubeBas[0], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[4], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[5], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeBas[9], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeBas[10], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeBas[14], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeBas[15], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[19], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[20], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeBas[24], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeBas[25], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeBas[29], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeBas[30], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[34], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[35], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeBas[39], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeBas[40], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.8f));
		iTween.ScaleTo(CubeBas[44], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.8f));

		iTween.ScaleTo(CubeHauts[0], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[4], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[5], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeHauts[9], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeHauts[10], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeHauts[14], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeHauts[15], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[19], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[20], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeHauts[24], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeHauts[25], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeHauts[29], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeHauts[30], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[34], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[35], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeHauts[39], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeHauts[40], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.8f));
		iTween.ScaleTo(CubeHauts[44], iTween.Hash("time", 0.15f, "x", LoopScaleX, "z", 11, "easeType", "easeOut", "loopType", "none", "delay", 0.8f));

		// Lets growth start. The shrink tweens below reuse the same per-pair delays, so each pair
		// collapses 0.45 s after it began to grow.
		yield return new WaitForSeconds(0.45f);
		
		// Shrinks x and z to 0 with easeIn, the opposite curve to the growth.
		iTween.ScaleTo(CubeBas[0], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[4], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeBas[5], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeBas[9], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeBas[10], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeBas[14], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeBas[15], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[19], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeBas[20], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeBas[24], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeBas[25], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeBas[29], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeBas[30], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[34], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeBas[35], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeBas[39], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeBas[40], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.8f));
		iTween.ScaleTo(CubeBas[44], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.8f));

		iTween.ScaleTo(CubeHauts[0], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[4], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0));
		iTween.ScaleTo(CubeHauts[5], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeHauts[9], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
		iTween.ScaleTo(CubeHauts[10], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeHauts[14], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.2f));
		iTween.ScaleTo(CubeHauts[15], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[19], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.3f));
		iTween.ScaleTo(CubeHauts[20], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeHauts[24], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.4f));
		iTween.ScaleTo(CubeHauts[25], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeHauts[29], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(CubeHauts[30], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[34], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
		iTween.ScaleTo(CubeHauts[35], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeHauts[39], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.7f));
		iTween.ScaleTo(CubeHauts[40], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.8f));
		iTween.ScaleTo(CubeHauts[44], iTween.Hash("time", 0.15f, "x", 0, "z", 0, "easeType", "easeIn", "loopType", "none", "delay", 0.8f));

		// Gives the last pairs time to begin collapsing before the cycle is judged over.
		yield return new WaitForSeconds(0.45f);

		// Checked after the collapse is queued. A cycle already running when Story clears CanLoop
		// still completes, and its last shrink tweens run to zero on their own.
		if (CanLoop)
			{
				// Narrows the next pulse by 0.35, so after 20 restarts the x target is 11 − 7 = 4.
				// Restarting through StartCoroutine starts a fresh coroutine rather than looping
				// inside this one.
				LoopScaleX = LoopScaleX - 0.35f;
		StartCoroutine("Loop");
			}
	}
	/// <summary>
	/// Wind-down after Story: the fog closes in, the Poulpes objects move off, the reveal row
	/// disappears, particles stop, the background goes to black, the music fades, the title is
	/// spawned and the next scene loads. From its start, the fog begins at 4 s, the row is gone by
	/// 6.2 s, particles stop at 10.2 s, the title appears at 16.2 s and the scene loads at 19.2 s.
	/// </summary>
	IEnumerator Ending()
	{
		yield return new WaitForSeconds(4);
		// From here on, Update ties the fog to the background colour and pulls the fog distances
		// in each frame.
		FogTransition = true;
		// Element 0 moves +100 on z relative to its position, starting 5 s later and taking 13 s,
		// with a quintic ease-in that starts slow and ends fast.
		iTween.MoveBy(Poulpes[0], iTween.Hash("time", 13, "z", 100, "easeType", "easeInQuint", "loopType", "none", "delay", 5));
		// UnityEngine.Random is written out because the file also imports System, which has its
		// own Random type, so the bare name would be ambiguous. Each element gets its own random
		// duration of 11–16 s and delay of 1–5 s, so they drift back 30 units on z out of step.
		iTween.MoveBy(Poulpes[1], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[2], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[3], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[4], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[5], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[6], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[7], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[8], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[9], iTween.Hash("time",  UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[10], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[11], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[12], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[13], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[14], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		iTween.MoveBy(Poulpes[15], iTween.Hash("time", UnityEngine.Random.Range(11f, 16f), "z", -30, "easeType", "linear", "loopType", "none", "delay", UnityEngine.Random.Range(1f, 5f)));
		
		
		// Removes the row in the same order and at the same 0.2 s pace as it was revealed, while
		// the MoveBy tweens above keep running.
		BoiteWalter[0].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[1].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[2].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[3].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[4].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[5].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[6].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[7].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[8].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[9].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		BoiteWalter[10].SetActive (false);
		yield return new WaitForSeconds(0.2f);
		// Extra pause before the particle and colour shutdown.
		yield return new WaitForSeconds(4);
		// A zero emission rate stops new particles from spawning; particles already alive run out
		// their own lifetimes instead of vanishing at once.
		Sonars [0].GetComponent<ParticleSystem> ().emissionRate = 0f;
		Sonars [1].GetComponent<ParticleSystem> ().emissionRate = 0f;
		Sonars [2].GetComponent<ParticleSystem> ().emissionRate = 0f;
		Sonars [3].GetComponent<ParticleSystem> ().emissionRate = 0f;
		Particles.GetComponent<ParticleSystem> ().emissionRate = 0f;
		// Restores the "Crane" object to full opacity over 1.8 s, undoing Story's fade to 0.2.
		iTween.ColorTo(GameObject.Find("Crane"), iTween.Hash("time", 1.8f, "a", 1f, "easeType", "linear", "loopType", "none", "delay", 0));
		// Moving all three proxies to 0 fades the background from the dark blue set in Story to
		// black over 2.5 s. With FogTransition on, the fog follows.
		iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 0));
		iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 0));
		iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 0));
		// Waits until the fades have finished before starting the music fade.
		yield return new WaitForSeconds(6);
		// Starts the FadeOut coroutine by name on the music component, so that coroutine belongs
		// to that object rather than to this behaviour.
		GameObject.Find("MusicManager").GetComponent<MusicManager> ().StartCoroutine ("FadeOut");
		// Spawns the title at the camera's world position. Rebuilding the rotation from the
		// camera's Euler angles gives the camera's orientation, so the title faces the same way as
		// the view.
		Instantiate(TitreLevelPrefab, new Vector3(Camera1.gameObject.transform.position.x,
			Camera1.gameObject.transform.position.y, Camera1.gameObject.transform.position.z), 
			Quaternion.Euler(Camera1.gameObject.transform.rotation.eulerAngles.x, 
				Camera1.gameObject.transform.rotation.eulerAngles.y, 
				Camera1.gameObject.transform.rotation.eulerAngles.z));
		
		// Gives the title and the music fade 3 s before the switch.
		yield return new WaitForSeconds(3f);
        // Detaching makes the music object a root object, so it no longer moves with, or is
        // destroyed along with, its former parent.
        GameObject.Find("MusicManager").transform.parent = null;
		
		// Loads by name in single mode, replacing the current scene, so the build settings must
		// contain a scene called "Level15".
		SceneManager.LoadScene("Level15");
	}
}
