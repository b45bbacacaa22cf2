/*
 * Shows a black full-screen image and fades it to transparent over Speed seconds when the object
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScreenFade : MonoBehaviour
{ 
	public float Speed = 2;
	
	private Image FadePanel;

	void Start() 
	{
		FadePanel = GetComponent<Image>();	
		FadePanel.enabled = true;
		FadePanel.color = new Color(0,0,0,1);

		FadePanel.DOColor(new Color(0, 0, 0, 0),Speed).SetEase(Ease.Linear).OnComplete(Ended);
	}
	
	private void Ended()
	{
		// Once fully transparent, the panel is disabled so it is no longer drawn.
		FadePanel.enabled = false;
	}
}
