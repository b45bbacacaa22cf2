/*
 * Handles one gaze-selectable door and the level exit it triggers. FadeIn and FadeOut mark the
 * door as looked at or not, tween its colour, and start or cancel Active. While the door is looked
 * at, Update fills the cursor as its red channel drops. If the door is still looked at after 3 s,
 * Active hides the other doors, records ChosenObject, starts a Walter cinematic, fades fog and
 * background to black through the x positions of R, G and B, and loads Level4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Door : MonoBehaviour {

	public GameObject Door1Separated;
	public GameObject Door2Separated;
	public GameObject Door3Separated;
	public GameObject Door4Separated;
	public Image ImageCursor;
	private Camera Camera1;
	public bool Looked;
	private bool FogTransition;
	private GameObject R;
	private GameObject G;
	private GameObject B;
	public GameObject TitreLevelPrefab;

	void Start ()
	{
		Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();
		R = GameObject.Find("R");
		G = GameObject.Find("G");
		B = GameObject.Find("B");
		// R, G and B start at the camera's background components, so their later tweens to 0 fade
		// from the current colour.
		R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
		G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
		B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);
	}

	void Update ()
	{
		if (Looked)
		{
			// FadeIn drives red from 1.0, the FadeOut value, down to 0.1, so the fill rises from
			// 0.1 to 1.0 over the 2.5 s fade.
			ImageCursor.fillAmount = 1.1f-gameObject.GetComponent<Renderer>().material.color.r;
		}

		if (FogTransition)
		{
			RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);
			Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);

			// Fog start drops by 0.2 and end by 0.6 each frame until start is 0.2 or less, so the
			// speed depends on frame rate.
			if (RenderSettings.fogStartDistance > 0.2f)
			{
				RenderSettings.fogStartDistance -= 0.2f;
				RenderSettings.fogEndDistance -= 0.6f;
			}

		}
	}

	public void FadeIn ()
	{
		Looked = true;

		// Stopping running tweens first keeps an unfinished ColorTo from competing with this one.
		iTween.Stop(gameObject);

		iTween.ColorTo(gameObject, iTween.Hash("time", 2.5f, "r", 0.1f, "g", 0.2f, "b", 0.6f, "easeType", "linear", "loopType", "none", "delay", 0.0f));

		StartCoroutine("Active");
	}

	public void FadeOut ()
	{
		Looked = false;

		iTween.Stop(gameObject);

		iTween.ColorTo(gameObject, iTween.Hash("time", 0.5f, "r", 1.0f, "g", 0.28f, "b", 0.0f, "easeType", "linear", "loopType", "none", "delay", 0.0f));

		// Cancelling Active means a door looked away from within 3 s never triggers the exit.
		StopCoroutine("Active");
	}

	private IEnumerator Active ()
	{
		yield return new WaitForSeconds(3f);

		// Doors still looked at are skipped. Every other Door-tagged object has its parent
		// deactivated and its matching separated object shown.
		if (Looked)
		{
			foreach (GameObject Porte in GameObject.FindGameObjectsWithTag("Door"))
			{
				if (Porte.GetComponent<Door>().Looked)
				{

				}
				else
				{
					Porte.transform.parent.gameObject.SetActive(false);

					switch (Porte.name)
					{
						case "Door1":
								Door1Separated.SetActive(true);
								break;

						case "Door2":
								Door2Separated.SetActive(true);
								break;

						case "Door3":
								Door3Separated.SetActive(true);
								break;

						case "Door4":
								Door4Separated.SetActive(true);
								break;

					}
				}

				switch (gameObject.name)
				{
					case "Door1":
							PlayerPrefs.SetInt("ChosenObject", 1);
							break;

					case "Door2":
							PlayerPrefs.SetInt("ChosenObject", 2);
							break;

					case "Door3":
							PlayerPrefs.SetInt("ChosenObject", 3);
							break;

					case "Door4":
							PlayerPrefs.SetInt("ChosenObject", 4);
							break;

				}

				// Untagging every door, this one included, keeps the gaze script from matching or
				// fading them again.
				Porte.tag = "Untagged";
			}

			GameObject.Find("Pointer").SetActive(false);

			GameObject.Find("Walter").GetComponent<Walter>().StartCoroutine("Cinematic4_1");

			iTween.RotateBy(gameObject, iTween.Hash("time", 2.0f, "z", -0.32f, "easeType", "easeInOutQuad", "loopType", "none", "delay", 0.5f));

			yield return new WaitForSeconds(13f);

			FogTransition = true;

			iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 0.0f));
			iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 0.0f));
			iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0, "easeType", "linear", "loopType", "none", "delay", 0.0f));

			yield return new WaitForSeconds(4f);

			GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");

			Instantiate(TitreLevelPrefab, new Vector3(Camera1.gameObject.transform.position.x, Camera1.gameObject.transform.position.y, Camera1.gameObject.transform.position.z), Quaternion.Euler(Camera1.gameObject.transform.rotation.eulerAngles.x, Camera1.gameObject.transform.rotation.eulerAngles.y, Camera1.gameObject.transform.rotation.eulerAngles.z));

			yield return new WaitForSeconds(3f);

			GameObject.Find("MusicManager").transform.parent = null;

			SceneManager.LoadScene("Level4");
		}
	}

}
