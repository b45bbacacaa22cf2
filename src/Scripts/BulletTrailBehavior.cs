/*
 * On Awake, caches the TrailRenderer and starts a coroutine. The coroutine waits a delay chosen
 * from the GameObject's name, then tweens the trail's end width to 10 and the material colour to
 * black, both over 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using HighlightingSystem;
using UnityEngine;
using DG.Tweening;

public class BulletTrailBehavior : MonoBehaviour {

	TrailRenderer Trail;
	float delay;
	Color MyColor;

	private void Awake ()
	{
		MyColor = gameObject.GetComponent<Renderer>().material.color;

		Trail = gameObject.GetComponent<TrailRenderer>();

		StartCoroutine("StartTrailMoves");
	}

	private IEnumerator StartTrailMoves ()
	{
		// A name other than Balle1 to Balle8 leaves delay at 0, so the fade begins after a
		// zero-second wait.
		switch (gameObject.name)
		{
			case "Balle1":
				delay = 14.0f;
				break;

			case "Balle2":
				delay = 14.0f;
				break;

			case "Balle3":
				delay = 13.0f;
				break;

			case "Balle4":
				delay = 12.0f;
				break;

			case "Balle5":
				delay = 12.0f;
				break;

			case "Balle6":
				delay = 11.0f;
				break;

			case "Balle7":
				delay = 10.0f;
				break;

			case "Balle8":
				delay = 10.0f;
				break;
		}

		yield return new WaitForSeconds(delay);
		TrailMoves();
	}

	private void TrailMoves ()
	{
		DOTween.To(()=> Trail.endWidth, x=> Trail.endWidth= x, 10f, 3f).SetEase(Ease.Linear);
		gameObject.GetComponent<Renderer>().material.DOColor(new Color(0f, 0f, 0f), 3f);
	}
}
