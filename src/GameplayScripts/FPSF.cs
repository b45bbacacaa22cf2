/*
 * Shows a smoothed frame rate in Text while ShowFPS is set.
 */
using UnityEngine;

public class FPSF : MonoBehaviour{
	
	public bool ShowFPS;
	float deltaTime = 0.0f;
	public TextMesh Text;
	
	void Update(){
		
		if(ShowFPS){
			// Moves the average 10% toward each new frame time, so steady 0.02 s frames settle at
			// 50 fps.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
			float msec = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = string.Format("{1:0.} fps", msec, fps);
			Text.text = text;
		}
	}
}
