/*
 * Pressing P saves a numbered screenshot, keeping the running count in PlayerPrefs.
 */
using UnityEngine;

public class Screenshots : MonoBehaviour
{
	void Update() 
	{
		if(Input.GetKeyDown(KeyCode.P))
		{
			PlayerPrefs.SetInt("ScreenshotNumber", PlayerPrefs.GetInt("ScreenshotNumber")+1);
			// The 6 makes the image six times the screen resolution.
			Application.CaptureScreenshot("Image" + PlayerPrefs.GetInt("ScreenshotNumber") + ".png", 6);
		}
	}
}
