/*
 * Lets the player choose a door by gaze. Each frame, a ray is cast from Camera along its forward
 * direction, and after 12.5 s a hit on a Door-tagged collider shows Pointer and fades that door
 * in, fading out any other looked-at door. A hit on an Obstacle hides Pointer and fades out every
 * looked-at door. Loading restarts itself every 0.01 s, adding 0.05 to fog start and 0.15 to fog
 * end until the start reaches 50.
 */
using System.Collections;
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cinematic4 : MonoBehaviour
{
	RaycastHit Hit;
	Vector3 Forward;
	public GameObject Camera;
	public GameObject Pointer;
	bool CanLookNow;

	void Start ()
	{
		StartCoroutine("Loading");
		StartCoroutine("CanLook");

		// The integer Random.Range excludes its upper bound, so this stores 1, 2 or 3.
		PlayerPrefs.SetInt("ChosenObject", Random.Range(1, 4));
	}

	void Update ()
	{
			Forward = Camera.transform.TransformDirection(Vector3.forward);

			Pointer.transform.LookAt(gameObject.transform);
			Pointer.transform.position = Vector3.Lerp(Pointer.transform.position, Hit.point, 20f*Time.deltaTime);

			if (Physics.Raycast(Camera.transform.position, Forward, out Hit) && CanLookNow)
			{
					if (Hit.collider.gameObject.tag == "Door")
					{
							Pointer.SetActive(true);

							if (!Hit.collider.gameObject.GetComponent<Door>().Looked)
							{
								foreach (GameObject Porte in GameObject.FindGameObjectsWithTag("Door"))
								{
									if (Porte.GetComponent<Door>().Looked)
									{
										Porte.GetComponent<Door>().FadeOut();
									}
								}

								Hit.collider.gameObject.GetComponent<Door>().FadeIn();
							}
					}

					if (Hit.collider.gameObject.tag == "Obstacle")
					{
							Pointer.SetActive(false);

							foreach (GameObject Porte in GameObject.FindGameObjectsWithTag("Door"))
							{
								if (Porte.GetComponent<Door>().Looked)
								{
									Porte.GetComponent<Door>().FadeOut();
								}
							}
						}
			}
	}

	private IEnumerator CanLook ()
	{
		yield return new WaitForSeconds(12.5f);

		CanLookNow = true;
	}

	private IEnumerator Loading ()
	{
		yield return new WaitForSeconds(0.01f);

			if (RenderSettings.fogStartDistance < 50)
			{
				RenderSettings.fogStartDistance += 0.05f;
				RenderSettings.fogEndDistance += 0.15f;

				StartCoroutine("Loading");
			}
	}
}
