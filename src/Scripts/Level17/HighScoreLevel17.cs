/*
 * Shows the five saved scores for this level. Start copies each float stored under Level171Score
 * to Level175Score into the matching Scores text, then Appears animates the panel in. Scores,
 * Numeros and Bandes are parallel arrays, and each needs five assigned objects, matched by index.
 */
using UnityEngine;
using System.Collections;

public class HighScoreLevel17 : MonoBehaviour {

	public GameObject[] Scores = new GameObject[5];
	public GameObject[] Numeros = new GameObject[5];
	public GameObject[] Bandes = new GameObject[5];

	void Start () {
		// GetFloat gives 0 for a key never saved, so a missing score shows as 0.
		Scores[0].GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetFloat("Level171Score");
		Scores[1].GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetFloat("Level172Score");
		Scores[2].GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetFloat("Level173Score");
		Scores[3].GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetFloat("Level174Score");
		Scores[4].GetComponent<UnityEngine.UI.Text>().text = "" + PlayerPrefs.GetFloat("Level175Score");

		StartCoroutine("Appears");
	}

	IEnumerator Appears () {
		yield return new WaitForSeconds(0.0f);
		// iTween delays count from this call, so the panel slides to y -4.61 between 0.5 and 2.0
		// s, and the bands widen at 1.5, 1.7, 1.9, 2.1 and 2.3 s.
		iTween.MoveTo(this.gameObject, iTween.Hash("time", 1.5f, "y", -4.61f, "easeType", "easeOutQuint", "loopType", "none", "delay", 0.5f));
		iTween.ScaleTo(Bandes[0], iTween.Hash("time", 0.3f, "x", 0.2902764f, "easeType", "easeOutQuint", "loopType", "none", "delay", 1.5f));
		iTween.ScaleTo(Bandes[1], iTween.Hash("time", 0.3f, "x", 0.2902764f, "easeType", "easeOutQuint", "loopType", "none", "delay", 1.7f));
		iTween.ScaleTo(Bandes[2], iTween.Hash("time", 0.3f, "x", 0.2902764f, "easeType", "easeOutQuint", "loopType", "none", "delay", 1.9f));
		iTween.ScaleTo(Bandes[3], iTween.Hash("time", 0.3f, "x", 0.2902764f, "easeType", "easeOutQuint", "loopType", "none", "delay", 2.1f));
		iTween.ScaleTo(Bandes[4], iTween.Hash("time", 0.3f, "x", 0.2902764f, "easeType", "easeOutQuint", "loopType", "none", "delay", 2.3f));

		// Reveals each score and number pair 0.2 s apart, matching the band stagger: pair 0 at 2.3
		// s and pair 4 at 3.1 s.
		yield return new WaitForSeconds(2.3f);
		Scores[0].SetActive(true);
		Numeros[0].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Scores[1].SetActive(true);
		Numeros[1].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Scores[2].SetActive(true);
		Numeros[2].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Scores[3].SetActive(true);
		Numeros[3].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Scores[4].SetActive(true);
		Numeros[4].SetActive(true);
	}

}
