/*
 * Runs looping colour animations on the table's lights through iTween; Start launches them all and
 * each runs on its own. Four arrow coroutines flash each element to white and back to a blue tint
 * on staggered delays, then restart themselves every 0.4 s, so successive cycles overlap. The ring
 * coroutine lights one ring from each of three groups in a cascade, switching between index 0 and
 * index 1 every 0.7 s. The bumper and stripe coroutines run once and start pingPong tweens with
 * random timings, which then loop by themselves.
 */
using UnityEngine;
using System.Collections;

public class PinballLightsBehavior : MonoBehaviour {

	/// <summary>
	/// These sizes are only defaults, and serialized Inspector values replace them. Each coroutine
	/// reads fixed slots, so FlechesA needs 7 elements, FlechesB 4, FlechesC 15 and FlechesD 17.
	/// </summary>
	public GameObject[] FlechesA = new GameObject[7];
	public GameObject[] FlechesB = new GameObject[4];
	public GameObject[] FlechesC = new GameObject[15];
	public GameObject[] FlechesD = new GameObject[17];
	/// <summary>
	/// Each ring group needs two elements: index 0 lights in the first half of the Anneaux cycle
	/// and index 1 in the second.
	/// </summary>
	public GameObject[] Anneaux1 = new GameObject[2];
	public GameObject[] Anneaux2 = new GameObject[2];
	public GameObject[] Anneaux3 = new GameObject[2];
	/// <summary>
	/// BumperCor reads only Bumper[0] and Bumper[1].
	/// </summary>
	public GameObject[] Bumper = new GameObject[11];
	/// <summary>
	/// Each of the four entries gets its own pingPong tween.
	/// </summary>
	public GameObject[] Stripes = new GameObject[4];

	// Use this for initialization
	void Start () {

		// Each coroutine is started by its method name as a string. Renaming a method means
		// changing this string and the string in its self-restart call. StopCoroutine with the
		// same string would stop that loop.
		StartCoroutine ("Anneaux");
		StartCoroutine ("BumperCor");
		StartCoroutine ("StripesCor");
		StartCoroutine ("LightsFlechesA");
		StartCoroutine ("LightsFlechesB");
		StartCoroutine ("LightsFlechesC");
		StartCoroutine ("LightsFlechesD");
	}
	/// <summary>
	/// Each element i turns white over 0.1 s at delay 0.1·i, then returns to (0.15, 0.33, 1) at
	/// delay 0.1·(i+1). For example, FlechesA[6] starts turning white at 0.6 s and is back at 0.8
	/// s.
	/// </summary>
	IEnumerator LightsFlechesA () {
		
		
		// The zero-second wait yields once, so the tweens are issued after this first yield and
		// not during the StartCoroutine call.
		yield return new WaitForSeconds (0f);
		
		// Every element gets two tweens: a flash to white, then a return whose delay is the flash
		// delay plus its 0.1 s duration, so the return begins as the flash ends.
		iTween.ColorTo(FlechesA[0], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0));
		iTween.ColorTo(FlechesA[0], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		
		iTween.ColorTo(FlechesA[1], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		iTween.ColorTo(FlechesA[1], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		
		iTween.ColorTo(FlechesA[2], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		iTween.ColorTo(FlechesA[2], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		
		iTween.ColorTo(FlechesA[3], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		iTween.ColorTo(FlechesA[3], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		
		iTween.ColorTo(FlechesA[4], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		iTween.ColorTo(FlechesA[4], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		
		iTween.ColorTo(FlechesA[5], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		iTween.ColorTo(FlechesA[5], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		
		iTween.ColorTo(FlechesA[6], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		iTween.ColorTo(FlechesA[6], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		
		// The schedule spans 0.8 s but the next cycle starts after 0.4 s. So elements 4–6 of one
		// cycle animate while elements 0–2 of the next cycle begin.
		yield return new WaitForSeconds (0.4f);
		
		// Starting a fresh instance and then returning works as an endless loop; each instance
		// ends right after this call.
		StartCoroutine ("LightsFlechesA");
		
	}
	/// <summary>
	/// Elements 0 and 1 flash together at delay 0 and elements 2 and 3 at 0.1 s. All are back to
	/// blue by 0.3 s, before the 0.4 s restart.
	/// </summary>
	IEnumerator LightsFlechesB () {
		
		yield return new WaitForSeconds (0f);
		
		iTween.ColorTo(FlechesB[0], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0));
		iTween.ColorTo(FlechesB[0], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		
		iTween.ColorTo(FlechesB[1], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0));
		iTween.ColorTo(FlechesB[1], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		
		iTween.ColorTo(FlechesB[2], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		iTween.ColorTo(FlechesB[2], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		
		iTween.ColorTo(FlechesB[3], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		iTween.ColorTo(FlechesB[3], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		
		// This uses the same 0.4 s period as the other arrow loops.
		yield return new WaitForSeconds (0.4f);
		
		StartCoroutine ("LightsFlechesB");
		
	}
	/// <summary>
	/// Elements light singly or in pairs along the strip, with delays 0, 0.1 (elements 1–2), 0.2,
	/// 0.3 (4–5), 0.4, 0.5 (7–8), 0.6 (9–10), 0.7, 0.8 (12–13) and 0.9.
	/// </summary>
	IEnumerator LightsFlechesC () {
		
		yield return new WaitForSeconds (0f);
		
		iTween.ColorTo(FlechesC[0], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0));
		iTween.ColorTo(FlechesC[0], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		
		iTween.ColorTo(FlechesC[1], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		iTween.ColorTo(FlechesC[1], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		
		iTween.ColorTo(FlechesC[2], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		iTween.ColorTo(FlechesC[2], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		
		iTween.ColorTo(FlechesC[3], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		iTween.ColorTo(FlechesC[3], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		
		iTween.ColorTo(FlechesC[4], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		iTween.ColorTo(FlechesC[4], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		
		iTween.ColorTo(FlechesC[5], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		iTween.ColorTo(FlechesC[5], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		
		iTween.ColorTo(FlechesC[6], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		iTween.ColorTo(FlechesC[6], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		
		iTween.ColorTo(FlechesC[7], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		iTween.ColorTo(FlechesC[7], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		
		iTween.ColorTo(FlechesC[8], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		iTween.ColorTo(FlechesC[8], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		
		iTween.ColorTo(FlechesC[9], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		iTween.ColorTo(FlechesC[9], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		
		iTween.ColorTo(FlechesC[10], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		iTween.ColorTo(FlechesC[10], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		
		iTween.ColorTo(FlechesC[11], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		iTween.ColorTo(FlechesC[11], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		
		iTween.ColorTo(FlechesC[12], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		iTween.ColorTo(FlechesC[12], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		
		iTween.ColorTo(FlechesC[13], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		iTween.ColorTo(FlechesC[13], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		
		iTween.ColorTo(FlechesC[14], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		// The last return starts at 1.0 s and ends at 1.1 s. With the 0.4 s restart, up to three
		// cycles of this strip run at once.
		iTween.ColorTo(FlechesC[14], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",1f));
		
		yield return new WaitForSeconds (0.4f);
		
		StartCoroutine ("LightsFlechesC");
		
	}
	/// <summary>
	/// Elements 0–4 light singly in 0.1 s steps, then in pairs: 5–6 at 0.5 s, 7–8 at 0.6, 9–10 at
	/// 0.7, 11–12 at 0.8, 13–14 at 0.9 and 15–16 at 1.0 s.
	/// </summary>
	IEnumerator LightsFlechesD () {
		
		yield return new WaitForSeconds (0f);
		
		iTween.ColorTo(FlechesD[0], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0));
		iTween.ColorTo(FlechesD[0], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		
		iTween.ColorTo(FlechesD[1], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.1f));
		iTween.ColorTo(FlechesD[1], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		
		iTween.ColorTo(FlechesD[2], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.2f));
		iTween.ColorTo(FlechesD[2], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		
		iTween.ColorTo(FlechesD[3], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.3f));
		iTween.ColorTo(FlechesD[3], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		
		iTween.ColorTo(FlechesD[4], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.4f));
		iTween.ColorTo(FlechesD[4], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		
		iTween.ColorTo(FlechesD[5], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		iTween.ColorTo(FlechesD[5], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		
		iTween.ColorTo(FlechesD[6], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.5f));
		iTween.ColorTo(FlechesD[6], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		
		iTween.ColorTo(FlechesD[7], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		iTween.ColorTo(FlechesD[7], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		
		iTween.ColorTo(FlechesD[8], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.6f));
		iTween.ColorTo(FlechesD[8], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		
		iTween.ColorTo(FlechesD[9], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		iTween.ColorTo(FlechesD[9], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		
		iTween.ColorTo(FlechesD[10], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.7f));
		iTween.ColorTo(FlechesD[10], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		
		iTween.ColorTo(FlechesD[11], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		iTween.ColorTo(FlechesD[11], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		
		iTween.ColorTo(FlechesD[12], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.8f));
		iTween.ColorTo(FlechesD[12], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		
		iTween.ColorTo(FlechesD[13], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		iTween.ColorTo(FlechesD[13], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",1f));
		
		iTween.ColorTo(FlechesD[14], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",0.9f));
		iTween.ColorTo(FlechesD[14], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",1f));
		
		iTween.ColorTo(FlechesD[15], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",1f));
		iTween.ColorTo(FlechesD[15], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",1.1f));
		
		// The last pair returns from 1.1 s to 1.2 s, three restart periods after the cycle began.
		iTween.ColorTo(FlechesD[16], iTween.Hash("time",0.1f,"r",1,"g",1,"b",1,"easeType","linear","loopType","none","delay",1f));
		iTween.ColorTo(FlechesD[16], iTween.Hash("time",0.1f,"r",0.15,"g",0.33,"b",1,"easeType","linear","loopType","none","delay",1.1f));
		
		yield return new WaitForSeconds (0.4f);
		
		StartCoroutine ("LightsFlechesD");
		
	}
	/// <summary>
	/// One pass takes 1.4 s: wait 0.7 s, cascade the index-0 rings, wait 0.7 s, cascade the index-1
	/// rings, then restart. So index 0 fires at 0.7, 2.1 and 3.5 s, and index 1 at 1.4 and 2.8 s.
	/// </summary>
	IEnumerator Anneaux () {
		
		yield return new WaitForSeconds (0.7f);
		
		// The cascade crosses the three groups in 0.15 s steps. Anneaux1 turns white at 0;
		// Anneaux2 turns white at 0.15 as Anneaux1 starts returning to (0, 1, 0.75); Anneaux3
		// turns white at 0.3. The last return ends at 0.55 s, within the following 0.7 s wait.
		iTween.ColorTo(Anneaux1[0], iTween.Hash("time",0.1f,"r",1.0f,"g",1.0f,"b",1.0f,"easeType","linear","loopType","none","delay",0.0f));
		iTween.ColorTo(Anneaux1[0], iTween.Hash("time",0.1f,"r",0.0f,"g",1.0f,"b",0.75f,"easeType","linear","loopType","none","delay",0.15f));
		
		iTween.ColorTo(Anneaux2[0], iTween.Hash("time",0.1f,"r",1.0f,"g",1.0f,"b",1.0f,"easeType","linear","loopType","none","delay",0.15f));
		iTween.ColorTo(Anneaux2[0], iTween.Hash("time",0.1f,"r",0.0f,"g",1.0f,"b",0.75f,"easeType","linear","loopType","none","delay",0.3f));
		
		iTween.ColorTo(Anneaux3[0], iTween.Hash("time",0.1f,"r",1.0f,"g",1.0f,"b",1.0f,"easeType","linear","loopType","none","delay",0.3f));
		iTween.ColorTo(Anneaux3[0], iTween.Hash("time",0.1f,"r",0.0f,"g",1.0f,"b",0.75f,"easeType","linear","loopType","none","delay",0.45f));
		
		yield return new WaitForSeconds (0.7f);
		
		// This is the same cascade for the second ring of each group.
		iTween.ColorTo(Anneaux1[1], iTween.Hash("time",0.1f,"r",1.0f,"g",1.0f,"b",1.0f,"easeType","linear","loopType","none","delay",0.0f));
		iTween.ColorTo(Anneaux1[1], iTween.Hash("time",0.1f,"r",0.0f,"g",1.0f,"b",0.75f,"easeType","linear","loopType","none","delay",0.15f));
		
		iTween.ColorTo(Anneaux2[1], iTween.Hash("time",0.1f,"r",1.0f,"g",1.0f,"b",1.0f,"easeType","linear","loopType","none","delay",0.15f));
		iTween.ColorTo(Anneaux2[1], iTween.Hash("time",0.1f,"r",0.0f,"g",1.0f,"b",0.75f,"easeType","linear","loopType","none","delay",0.3f));
		
		iTween.ColorTo(Anneaux3[1], iTween.Hash("time",0.1f,"r",1.0f,"g",1.0f,"b",1.0f,"easeType","linear","loopType","none","delay",0.3f));
		iTween.ColorTo(Anneaux3[1], iTween.Hash("time",0.1f,"r",0.0f,"g",1.0f,"b",0.75f,"easeType","linear","loopType","none","delay",0.45f));
		
		// No wait comes before the restart because the new instance opens with its own 0.7 s wait.
		StartCoroutine ("Anneaux");
		
	}
	/// <summary>
	/// Runs once: after 0.4 s it starts two tweens, and their pingPong loop type keeps them cycling
	/// without the coroutine.
	/// </summary>
	IEnumerator BumperCor () {
		
		yield return new WaitForSeconds (0.4f);
		
		// Each bumper swings between its current colour and (1, 1, 0), each leg lasting a random
		// 0.1–0.2 s after a random 0–0.2 s start delay. Because one bound is a float, the float
		// overload of Random.Range is used, so the values are continuous.
		iTween.ColorTo(Bumper[0], iTween.Hash("time",Random.Range(0.1f,0.2f),"r",1,"g",1f,"b",0,"easeType","linear","loopType","pingPong","delay",Random.Range(0,0.2f)));
		iTween.ColorTo(Bumper[1], iTween.Hash("time",Random.Range(0.1f,0.2f),"r",1,"g",1f,"b",0,"easeType","linear","loopType","pingPong","delay",Random.Range(0,0.2f)));
		
	}
	/// <summary>
	/// Runs once, like BumperCor; the pingPong tweens repeat by themselves afterwards.
	/// </summary>
	IEnumerator StripesCor () {
		
		yield return new WaitForSeconds (0f);
		
		// Each stripe draws its own leg time from 0.3–1 s toward (1, 0.2, 0), so the four stripes
		// pulse at different rates and drift out of phase.
		iTween.ColorTo(Stripes[0], iTween.Hash("time",Random.Range(0.3f,1f),"r",1,"g",0.2f,"b",0,"easeType","linear","loopType","pingPong","delay",0));
		
		iTween.ColorTo(Stripes[1], iTween.Hash("time",Random.Range(0.3f,1f),"r",1,"g",0.2f,"b",0,"easeType","linear","loopType","pingPong","delay",0));
		
		iTween.ColorTo(Stripes[2], iTween.Hash("time",Random.Range(0.3f,1f),"r",1,"g",0.2f,"b",0,"easeType","linear","loopType","pingPong","delay",0));
		
		iTween.ColorTo(Stripes[3], iTween.Hash("time",Random.Range(0.3f,1f),"r",1,"g",0.2f,"b",0,"easeType","linear","loopType","pingPong","delay",0));
		
	}
}
