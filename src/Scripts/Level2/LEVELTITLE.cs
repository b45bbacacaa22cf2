/*
 * Fills in a level intro card from the active scene's name. This object's Text gets the level
 * number, and a child named LevelTitle gets the subtitle. Only Cinematic1 to Cinematic15 match
 * exactly, and any other scene leaves both texts unchanged. Cinematic9 is handled apart, by a
 * coroutine that makes its subtitle flicker.
 */
using UnityEngine;
using System.Collections;

public class LEVELTITLE : MonoBehaviour {

	void Start () {
		// The lookup runs once, in Start. Every case needs a Text on this object, and every case
		// except Cinematic9 also needs a child called LevelTitle that has a Text; if either is
		// missing, the lookup returns null and the assignment throws.
		switch(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name){
			case "Cinematic1": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "1"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Moving Forward"; break;
			case "Cinematic2": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "2"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Controlling Time"; break;
			case "Cinematic3": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "3"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Feeling the Danger"; break;
			case "Cinematic4": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "4"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Making Choices"; break;
			case "Cinematic5": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "5"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Being Perseverant"; break;
			case "Cinematic6": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "6"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Having Fun"; break;
			case "Cinematic7": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "7"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Fighting your Way"; break;
			case "Cinematic8": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "8"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Diving into Love"; break;
			// Only the number is set here; the subtitle comes entirely from LevelBug, so it keeps
			// its scene-authored text until the coroutine's first step.
			case "Cinematic9": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "9"; StartCoroutine("LevelBug"); break;
			case "Cinematic10": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "10"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Exploring Darkness"; break;
			case "Cinematic11": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "11"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Staying Lucid"; break;
			case "Cinematic12": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "12"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Following your Instinct"; break; 
			case "Cinematic13": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "13"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Dodging traps"; break;
			case "Cinematic14": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "14"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Drifting Alone"; break;
			case "Cinematic15": this.gameObject.GetComponent<UnityEngine.UI.Text>().text = "15"; transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Downloading your Brain"; break;
		}
	}

	/// <summary>
	/// Switches the subtitle between the readable title and two scrambled strings on a fixed
	/// schedule. The waits add up to 1.3 s (0 + 0.5 + 0.15 + 0.3 + 0.15 + 0.2), and the last step
	/// restores the readable title, so the card settles on it.
	/// </summary>
	IEnumerator LevelBug(){
		yield return new WaitForSeconds(0); transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Taking Risks"; 
		yield return new WaitForSeconds(0.5f); transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "TaÜÀo‡ R)zÃ6"; 
		yield return new WaitForSeconds(0.15f); transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Taking Risks"; 
		yield return new WaitForSeconds(0.3f); transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "5VqÑºØ ±î°?≤"; 
		yield return new WaitForSeconds(0.15f); transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "TaÜÀo‡ R)zÃ6";
		yield return new WaitForSeconds(0.2f); transform.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().text = "Taking Risks"; }
}
