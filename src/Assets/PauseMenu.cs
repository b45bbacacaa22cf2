using UnityEngine;
using System.Collections;

/// <summary>
/// Pause overlay. Start blacks out the view and spawns a controller; Update highlights the button
/// the laser points at and handles one Yes or No click.
/// </summary>
public class PauseMenu : MonoBehaviour
{
	RaycastHit Hit;								//Ray used to detect the button the pointer is looking at
	Vector3 Forward;							//Forward of the helmet for the direction of the ray
	GameObject Camera;				            //Camera used to clear the background color
	GameObject ActiveButton;			        //Setting the actual button
	GameObject PreviousActiveButton;	        //Setting the previous button
	GameObject Particles;                       //The particles on the back of the player
	
	Color ActualFogColor;						//Recuperation of the actual fog color
	Color ActualBackGroundColor;				//Recuperation of the actual background color
	
	bool IsFogEnabled;							//Boolean to know if the fog is enabled
	float FogStart;								//Position of the fog start
	float FogEnd;                               //Position of the fog end
	
	public GameObject Yes;						//Yes button
	public GameObject No;						//No button
	public GameObject Continue;                 //Continue text
	
	private Transform Laser;                    //The laser of the controller
	private GameObject Wrist;                   //The line of the wrist controller
	public GameObject Controller;               //The controller prefab;
	
	private bool CanClick = true;               //Bool used not to click 2 times
	
	void Start()
	{
		System.GC.Collect();					//Forcing a garbage collection
		Camera = GameObject.Find("CenterEyeAnchor");
		GameObject NewController = Instantiate(Controller, Camera.transform.position, Camera.transform.rotation) as GameObject;
		
		//Keeping actual backgrounf color to replace it later
		ActualBackGroundColor = Camera.GetComponent<Camera>().backgroundColor;
		Camera.GetComponent<Camera>().backgroundColor = new Color(0,0,0);
		
		//Keeping actual fog color to replace it later
		ActualFogColor = RenderSettings.fogColor;
		
		//If Unity's fog is enabled
		if(RenderSettings.fog)
		{
			IsFogEnabled = true;
			FogStart = RenderSettings.fogStartDistance;
			FogEnd = RenderSettings.fogEndDistance;
		}
		
		// Only colour is always saved; distances are saved only if fog was on, otherwise HideMenu
		// switches fog off again.
		RenderSettings.fogColor = new Color(0,0,0);
		RenderSettings.fogStartDistance = 0;
		RenderSettings.fogEndDistance = 0;
		RenderSettings.fog = true;
		
		// Relies on the Controller prefab's child order: child 0 is the laser, child 1 the wrist
		// line.
		Laser = NewController.transform.GetChild(0);
		Wrist = NewController.transform.GetChild(1).gameObject;
	}
	
	void Update() 
	{
		//Setting the Forward direction based on the controller
		Forward = Laser.forward;
		
		//Ray
		if(Physics.Raycast(Laser.position, Forward, out Hit) && Hit.collider.gameObject.tag == "UIButton")
		{
			ActiveButton = Hit.collider.gameObject;
			LookingANewButton();
		}
		
		//When he's looking at a button and clicking
		if((GvrController.ClickButtonDown || Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0)) &&CanClick)
		{
			// Only the highlighted button counts, so a click needs a prior hover.
			if(Hit.collider != null && Hit.collider.gameObject.tag == "UIButtonActive")
			{
				// CanClick is never set back, so each menu instance takes a single choice.
				CanClick = false;
				if(Hit.collider.gameObject.name == "No")
				{
					// Untagged buttons match neither the hover nor the click test, so nothing
					// re-highlights during exit.
					Yes.tag = "Untagged";
					No.tag = "Untagged";
					
					HideMenu();
				}
				else if(Hit.collider.gameObject.name == "Yes")
				{
					Yes.tag = "Untagged";
					No.tag = "Untagged";
					
					GameObject[] AllTrails = GameObject.FindGameObjectsWithTag("Trail");
					foreach(GameObject GiveMeTrail in AllTrails)
					{
						Destroy(GiveMeTrail);
					}

					StartCoroutine("Exit");
				}
			}
		}
	}
	
	//Method used to make the change between buttons
	void LookingANewButton()
	{
		// At most one button is expected to carry UIButtonActive; it goes back to idle scale and
		// 40% white before the new one grows.
		if(GameObject.FindWithTag("UIButtonActive") != null)
		{
			PreviousActiveButton = GameObject.FindWithTag("UIButtonActive");
			// The tween is stopped first, otherwise it would keep scaling over the reset size.
			iTween.Stop(PreviousActiveButton);
			PreviousActiveButton.transform.localScale = new Vector3(0.08f, 0.08f, 0.01f);
			PreviousActiveButton.GetComponent<UnityEngine.UI.Text>().color = new Color(1, 1, 1, 0.4f);
			PreviousActiveButton.gameObject.tag = "UIButton";		
		}
		
		// Grows from idle 0.08 x 0.08 x 0.01 to 0.11 x 0.11 x 0.15 in half a second.
		iTween.ScaleTo(ActiveButton,iTween.Hash("time",0.5,"x",0.11f, "y",0.11f, "z",0.15f, "easeType", "easeOutBack", "loopType", "none", "delay",0));
		ActiveButton.GetComponent<UnityEngine.UI.Text>().color = new Color(0, 1, 0, 1);
		ActiveButton.gameObject.tag = "UIButtonActive";
	}
	
	//Hide the menu and allow the player to replay
	void HideMenu()
	{
		Laser.gameObject.SetActive(false);
		Wrist.gameObject.SetActive(false);
		
		//We destroy if clicking on no
		Camera.GetComponent<Camera>().backgroundColor = ActualBackGroundColor;
		
		//Back to the settings Unity's fog
		RenderSettings.fogColor = ActualFogColor;
		
		//Back to settings the Unity's fog the way it was
		if(IsFogEnabled)
		{
			RenderSettings.fogStartDistance = FogStart;
			RenderSettings.fogEndDistance = FogEnd;
			RenderSettings.fog = true;
		}
		
		if(!IsFogEnabled)
		{
			RenderSettings.fog = false;
		}
		
		//Setting the time back to normal
		Time.timeScale = 1;
		// Resumes the Bullet component on the rig, if present, and reenables its slow motion.
		if(GameObject.Find("OVRCameraRig"))
		{
			if(GameObject.Find("OVRCameraRig").GetComponent<Bullet>() != null)
			{
				Bullet BulletHMD = GameObject.Find("OVRCameraRig").GetComponent<Bullet>();
				BulletHMD.IsOnPause = false;
				BulletHMD.timeSpeed = 1;
				BulletHMD.StartCoroutine("AllowSlowMotion");
			}
		}
		
		if(Camera.GetComponent<CinematicManager>() != null)
		{
			Camera.GetComponent<CinematicManager>().IsOnPause = false;
		}
		
		// Laser's parent is the spawned controller, so both it and this menu go away.
		Destroy(Laser.parent.gameObject);
		Destroy(gameObject);
	}
	
	IEnumerator Exit()
	{
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0f));
		GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
		
		Yes.GetComponent<UnityEngine.UI.Text>().enabled = false;
		No.GetComponent<UnityEngine.UI.Text>().enabled = false;
		Continue.GetComponent<UnityEngine.UI.Text>().enabled = false;
		
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(3f));
		
		// Time.timeScale carries across scene loads, so it is reset before loading.
		Time.timeScale = 1;
		Application.LoadLevel("MenuShort");
	}
}
