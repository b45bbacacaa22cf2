/*
 * Runs a two-step gaze trigger, with a ray cast from this object along Camera's forward direction.
 * After 17.5 s Collider1 appears; hitting it hides it and SamuraiAssis, shows Collider2 and starts
 * a Walter cinematic. Hitting Collider2 starts WatchCollider2, which shows SamuraiAnime, starts
 * the next cinematic, fades to black after 16 s, spawns the title prefab and loads Level2.
 */
using System.Collections;
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class EyeBehavior : MonoBehaviour {

	RaycastHit Hit;
	Vector3 Forward;
	public GameObject Camera;
	public GameObject Collider1;
	public GameObject Collider2;
	public GameObject SamuraiAssis;
	public GameObject SamuraiAnime;
	private GameObject R;
	private GameObject G;
	private GameObject B;
	private Camera Camera1;
	private bool Invoked;
	public GameObject TitreLevelPrefab;

	void Start ()
	{
		StartCoroutine("PopCollider1");
		Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();
	}

	void Update ()
	{
		Forward = Camera.transform.TransformDirection(Vector3.forward);

		if (Physics.Raycast(transform.position, Forward, out Hit))
		{
				if (Hit.collider.gameObject.name == "Collider1")
				{
					WatchCollider1();

				}

				if (Hit.collider.gameObject.name == "Collider2")
				{
					// Collider2 is deactivated before the coroutine starts, so the ray cannot hit
					// it next frame and start WatchCollider2 again.
					Collider2.SetActive(false);

					StartCoroutine("WatchCollider2");
				}
		}
	}

	private IEnumerator PopCollider1 ()
	{
		yield return new WaitForSeconds(17.5f);

		Collider1.SetActive(true);
	}

	private void WatchCollider1 ()
	{
		Collider1.SetActive(false);

		SamuraiAssis.SetActive(false);

		Collider2.SetActive(true);

		GameObject.Find("Walter").GetComponent<Walter>().StartCoroutine("Cinematic2_1");
	}

	private IEnumerator WatchCollider2 ()
	{
		yield return new WaitForSeconds(0f);

		SamuraiAnime.SetActive(true);

			GameObject.Find("Walter").GetComponent<Walter>().StartCoroutine("Cinematic2_2");

		yield return new WaitForSeconds(16f);

		Camera1.DOColor(new Color(0f, 0f, 0f, 1f), 2f).SetEase(Ease.Linear);
		DOTween.To(()=> RenderSettings.fogColor, x=> RenderSettings.fogColor = x, new Color(0f, 0f, 0f, 1f), 2f).SetEase(Ease.Linear);
		// Fog end goes to 0.01 and start to 0, so everything beyond the camera turns black.
		DOTween.To(()=> RenderSettings.fogEndDistance, x=> RenderSettings.fogEndDistance = x, 0.01f, 2f).SetEase(Ease.Linear);
		DOTween.To(()=> RenderSettings.fogStartDistance, x=> RenderSettings.fogStartDistance = x, 0f, 2f).SetEase(Ease.Linear);

		yield return new WaitForSeconds(4f);

		GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");

		// Invoked stops this component from spawning the title prefab more than once.
		if (!Invoked)
		{
			Instantiate(TitreLevelPrefab, new Vector3(Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z), Quaternion.Euler(Camera.transform.rotation.eulerAngles.x, Camera.transform.rotation.eulerAngles.y, Camera.transform.rotation.eulerAngles.z));

			Invoked = true;
		}
		yield return new WaitForSeconds(4f);

		GameObject.Find("MusicManager").transform.parent = null;

		SceneManager.LoadScene("Level2");
	}
}
