/*
 * Runs a gaze-driven scene: after 16.5 seconds of lockout, looking at a Box-tagged collider fills
 * a radial cursor, and a full cursor destroys that collider's object and opens the box. Colours
 * are tweened through three helper objects R, G and B, whose x positions Update copies each frame
 * into the fog, the floor and the camera background. Opening plays sound, shakes the camera rig,
 * reveals a floating figure, and flashes between a galaxy view and a dark view at shrinking
 * intervals. It then closes the box and waits 20 seconds. Quitting fades to black, shows a title,
 * and loads the Level10 scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cinematic10 : MonoBehaviour {

	/// <summary>
	/// Result of the last raycast; it keeps its old value on frames where the ray hits nothing.
	/// </summary>
	RaycastHit Hit;
	Vector3 Forward;
	public GameObject Camera, Pointer; 
	public Image ImageCursor;
	/// <summary>
	/// Gaze input stays off until CanLook sets this flag, and it is turned off again once the box
	/// opens.
	/// </summary>
	private bool CanLookNow;
	private GameObject R,G,B;
	private Camera Camera1;
	public GameObject TitreLevelPrefab;
	/// <summary>
	/// When set, Update pulls the fog in each frame.
	/// </summary>
	private bool FogTransition;
	
	private Vector3 originPosition;
	private Quaternion originRotation;
    private float shake_decay;
	private float shake_intensity;
	
	public GameObject Walter2, Walter2Child, Plane, BoxExplosion, Galaxy1, Galaxy2, Sol;
	
	// Use this for initialization
	void Start ()
	{
		Camera1 = Camera.GetComponent<Camera>();
		R = GameObject.Find("R");
		G = GameObject.Find("G");
		B = GameObject.Find("B");
		// Seeds the channel objects from the current background so the first frame's colour copy
		// changes nothing.
		R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
		G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
		B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);
		
		StartCoroutine("CanLook");
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Forward = Camera.transform.TransformDirection(Vector3.forward);
		Pointer.transform.LookAt(this.gameObject.transform);
		// Update eases the pointer toward the previous frame's hit, because the raycast below runs
		// afterwards; at 20 times deltaTime it covers most of the gap within a few frames.
		Pointer.transform.position = Vector3.Lerp(Pointer.transform.position, Hit.point, 20 * Time.deltaTime);
		
		// The ray goes straight ahead from the camera. Hits with other tags leave the cursor as it
		// is.
		if(Physics.Raycast(Camera.transform.position, Forward, out Hit)&&CanLookNow)
		{
			if(Hit.collider.gameObject.tag == "Box")
			{
				Pointer.SetActive(true);
				// Adds 0.005 per frame, so a steady gaze fills the cursor in about 200 frames. A
				// look at an Obstacle resets it to zero.
				ImageCursor.fillAmount = ImageCursor.fillAmount + 0.005f;
			}
			
			if(Hit.collider.gameObject.tag == "Obstacle")
			{
				Pointer.SetActive(false);
				ImageCursor.fillAmount = 0;
			}
		}
		
		// Image fillAmount is clamped to 1, so this exact test is reached once the sum passes 1.
		// Clearing CanLookNow makes the box open only once.
		if(ImageCursor.fillAmount == 1&&CanLookNow)
		{
			Pointer.SetActive(false);
			CanLookNow = false;
			Destroy(Hit.collider.gameObject);
			StartCoroutine("OpenBox");
		}
		
		RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x ,1);
		// The floor gets the same colour with blue lowered by 0.1, so it reads slightly warmer
		// than the background.
		Plane.GetComponent<Renderer>().material.color = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x - 0.1f ,1);
		Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 1);
		
		// Each frame moves fog start in by 0.1 and fog end in by 0.2, and stops once start is 0.2
		// or less.
		if(FogTransition&&RenderSettings.fogStartDistance>0.2f)
		{
			RenderSettings.fogStartDistance -= 0.1f;
			RenderSettings.fogEndDistance -= 0.2f;
		}
		
		// Same jitter as the shake elsewhere; 0.2 lowered by 0.01 per frame lasts about 20 frames.
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(
           originRotation.x + Random.Range (-shake_intensity,shake_intensity) * .1f,
           originRotation.y + Random.Range (-shake_intensity,shake_intensity) * .1f,
           originRotation.z + Random.Range (-shake_intensity,shake_intensity) * .1f,
           originRotation.w + Random.Range (-shake_intensity,shake_intensity) * .1f);
			shake_intensity -= shake_decay;
		}
	}

	
	private IEnumerator CanLook()
	{
		// Keeps gaze input off for the first 16.5 seconds of the scene.
		yield return new WaitForSeconds(16.5f);
		CanLookNow = true;
	}

	
	private IEnumerator OpenBox()
	{
		yield return new WaitForSeconds(0f);
		gameObject.GetComponent<AudioSource>().Play();
		
		// Starts, by name, the coroutine Cinematic10_1 on the Walter component of the object named
		// Walter.
		GameObject.Find("Walter").GetComponent<Walter>().StartCoroutine("Cinematic10_1");
		
		Shake();
		
		Walter2.SetActive(true);
		
		// Slides the two box parts apart over one second: ButtonBox 100 units along x and TopBox
		// 15 units along z.
		iTween.MoveBy(GameObject.Find("ButtonBox"), iTween.Hash("time", 1f, "x", 100f,"easeType", "easeOut", "loopType", "none", "delay", 0 ));
		iTween.MoveBy(GameObject.Find("TopBox"), iTween.Hash("time", 1f, "z", 15f,"easeType", "easeOut", "loopType", "none", "delay", 0 ));
		
		// Turns the colours to the galaxy tint over 0.3 seconds (0.02, 0.11, 0.33) while the
		// galaxies show and Sol hides. The blocks below alternate this with black and Sol at gaps
		// of 8.5, 2, 5, 2.7, 2, 1, 0.8, 0.8, 1.1, 1 and 1.3 seconds.
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0.02f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0.11f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0.33f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		// Makes the figure's child bob 5 units up and down every 4 seconds and turn once every 5
		// seconds, both without end.
		iTween.MoveBy(Walter2Child, iTween.Hash("time", 4, "y", 5, "easeType", "easeInOutSine", "loopType", "pingPong", "delay", 0));
		iTween.RotateBy(Walter2Child, iTween.Hash("time", 5, "y", 1, "easeType", "linear", "loopType", "loop", "delay", 0));
		
		Galaxy1.SetActive(true);
		Galaxy2.SetActive(true);
		Sol.SetActive(false); 
		
		yield return new WaitForSeconds(8.5f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		yield return new WaitForSeconds(2f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0.02f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0.11f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0.33f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		Galaxy1.SetActive(true);
		Galaxy2.SetActive(true);
		Sol.SetActive(false); 
		
		yield return new WaitForSeconds(5);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
	
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		yield return new WaitForSeconds(2.7f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0.02f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0.11f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0.33f, "easeType", "linear", "loopType", "none", "delay", 0 ));

		Galaxy1.SetActive(true);
		Galaxy2.SetActive(true);
		Sol.SetActive(false); 
		
		yield return new WaitForSeconds(2);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		yield return new WaitForSeconds(1);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0.02f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0.11f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0.33f, "easeType", "linear", "loopType", "none", "delay", 0 ));

		Galaxy1.SetActive(true);
		Galaxy2.SetActive(true);
		Sol.SetActive(false); 
		
		yield return new WaitForSeconds(0.8f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		yield return new WaitForSeconds(0.8f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0.02f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0.11f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0.33f, "easeType", "linear", "loopType", "none", "delay", 0 ));

		Galaxy1.SetActive(true);
		Galaxy2.SetActive(true);
		Sol.SetActive(false); 
		
		yield return new WaitForSeconds(1.1f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		yield return new WaitForSeconds(1);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0.02f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0.11f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0.33f, "easeType", "linear", "loopType", "none", "delay", 0 ));

		Galaxy1.SetActive(true);
		Galaxy2.SetActive(true);
		Sol.SetActive(false); 
		
		yield return new WaitForSeconds(1.3f);
		
		iTween.MoveTo(R, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 0.3f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		yield return new WaitForSeconds(3);
		
		Shake();
		
		Galaxy1.SetActive(false);
		Galaxy2.SetActive(false);
		Sol.SetActive(true); 
		
		// Moves the box parts back by the same amounts in half the time and drops the figure 20
		// units.
		iTween.MoveBy(GameObject.Find("ButtonBox"), iTween.Hash("time", 0.5f, "x", -100f,"easeType", "easeOut", "loopType", "none", "delay", 0 ));
		iTween.MoveBy(GameObject.Find("TopBox"), iTween.Hash("time", 0.5f, "z", -15f,"easeType", "easeOut", "loopType", "none", "delay", 0 ));
		iTween.MoveBy(Walter2, iTween.Hash("time", 0.5f, "y", -20f,"easeType", "easeIn", "loopType", "none", "delay", 0 ));
		
		
		// Holds the dark view for 20 seconds before the exit sequence begins.
		yield return new WaitForSeconds(20);
		
		StartCoroutine("Quitting");
	}
	
	private IEnumerator Quitting()
	{
		// Turns on the per-frame fog pull-in in Update while the colours fade to black over 2.5
		// seconds.
		FogTransition = true;
		
		iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0 ));
		
		yield return new WaitForSeconds(4);
		
		GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
		
		// Spawns the title at the camera's current position and rotation, copied component by
		// component.
		Instantiate(TitreLevelPrefab, new Vector3(Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z), 
		Quaternion.Euler(Camera.transform.rotation.eulerAngles.x, Camera.transform.rotation.eulerAngles.y, Camera.transform.rotation.eulerAngles.z));
		
		yield return new WaitForSeconds(3);
		
		Destroy(GameObject.Find("SnowStorm"));
		// Detaches MusicManager from its parent just before the scene loads.
		GameObject.Find("MusicManager").transform.parent = null;
		SceneManager.LoadScene("Level10");
	}
	
	/// <summary>
	/// Takes the current pose as the shake centre; Update then jitters around it until the
	/// intensity runs out.
	/// </summary>
	void Shake(){
        originPosition = transform.position;
        originRotation = transform.rotation;
        shake_intensity = .2f;
        shake_decay = 0.01f;
    }
}
