/*
 * Opens the scene by easing the fog outward. At 9 seconds it fades fog and background to black
 * while pulling the fog in, and at 12 seconds it swaps the Garden for the Forme object and sends
 * that object along z. About 22 seconds later it fades the music, spawns a title at the camera and
 * then loads the Level11 scene. As in the other gaze scenes, the x positions of R, G and B carry
 * the colour channels that Update copies during the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cinematic11 : MonoBehaviour {

	private GameObject R,G,B;
	private Camera Camera1, Camera2;
	public GameObject Forme;
	public GameObject TitreLevelPrefab;
	private bool FogTransition;
	
	// Use this for initialization
	void Start () 
	{
		Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();
		R = GameObject.Find("R");
		G = GameObject.Find("G");
		B = GameObject.Find("B");
		R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
		G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
		B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);
		
		StartCoroutine("Cinematic11Routine");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(FogTransition)
		{
			
			// Colours are copied only while FogTransition is on, so once it clears, the last black
			// stays in place.
			RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x ,255);
			if(Camera2 != null)
			{
				Camera2.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);
			}
			Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);

			// Moves fog start in by 0.005 and fog end in by 0.25 each frame until start reaches
			// 0.01.
			if(RenderSettings.fogStartDistance>0.01f)
			{
				RenderSettings.fogStartDistance = RenderSettings.fogStartDistance - 0.005f;
				RenderSettings.fogEndDistance = RenderSettings.fogEndDistance - 0.25f;
			}
		}
	}
	
	private IEnumerator Cinematic11Routine()
	{
		yield return new WaitForSeconds(0);
		// Starts the fog-out loop at once, running alongside this routine.
		StartCoroutine("Loading");

		yield return new WaitForSeconds(9);
		FogTransition = true;

		iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear" ));
		iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear" ));
		iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear" ));
		
		yield return new WaitForSeconds(3);
		
		Destroy(GameObject.Find("Garden"));
		
		Forme.SetActive(true);
		FogTransition = false;

		// Fixes the fog end at 7 after the fade; Forme then travels to z -121.5 over 31 seconds
		// with an ease in and out.
		RenderSettings.fogEndDistance = 7f;
		iTween.MoveTo(GameObject.Find("Forme"), iTween.Hash("time", 31f, "z", -121.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0 ));

		yield return new WaitForSeconds(22);
		
		GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
		
		Instantiate(TitreLevelPrefab, new Vector3(Camera1.gameObject.transform.position.x, Camera1.gameObject.transform.position.y, Camera1.gameObject.transform.position.z), 
		Quaternion.Euler(Camera1.gameObject.transform.rotation.eulerAngles.x, Camera1.gameObject.transform.rotation.eulerAngles.y, Camera1.gameObject.transform.rotation.eulerAngles.z));
		
		yield return new WaitForSeconds(3);
		
		// Detaches MusicManager from its parent before the scene changes.
		GameObject.Find("MusicManager").transform.parent = null;
		SceneManager.LoadScene("Level11");
	}
	
	private IEnumerator Loading()
	{
		// Starts itself again every 0.01 seconds, adding 0.005 to fog start each time. From a
		// start of 0 that takes about 200 steps to reach 1, while fog end grows by 0.25 per step.
		yield return new WaitForSeconds(0.01f);
		if(RenderSettings.fogStartDistance<1)
		{
			RenderSettings.fogStartDistance = RenderSettings.fogStartDistance + 0.005f;
			RenderSettings.fogEndDistance = RenderSettings.fogEndDistance + 0.25f;
			StartCoroutine("Loading");	
		}
	}
}
