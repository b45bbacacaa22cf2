// Stand-in for the Google VR SDK (a device): the viewer's Recenter and the controller's buttons, which the host presses
// through Engine.Press("App") / Engine.Press("Click") / Engine.Hold("Click", true).
using UnityEngine;

public class GvrViewer : MonoBehaviour {
	public int recenters;

	public void Recenter () { recenters++; }
}

public static class GvrController {
	public static bool AppButtonDown { get { return Engine.IsDown("App"); } }
	public static bool ClickButtonDown { get { return Engine.IsDown("Click"); } }
	public static bool ClickButton { get { return Engine.IsHeld("Click"); } }
}
