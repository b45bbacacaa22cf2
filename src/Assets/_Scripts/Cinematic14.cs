/*
 * Shows a scene for 20 s, then fades the fog and background to black by tweening the x positions
 * of the R, G and B objects to 0, which Update copies into the colours each frame. It then fades
 * the music, spawns the title at the "CenterEyeAnchor" camera and loads "Level14". Unlike the
 * other cutscenes, it does not detach the MusicManager from its parent before the scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Cinematic14 : MonoBehaviour {

    private Camera Camera1;
    private bool FogTransition = false;
    private GameObject R, G, B;
    public GameObject TitreLevelPrefab;

    // Use this for initialization
    void Start () {

         

        Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();

        R = GameObject.Find("R");
        G = GameObject.Find("G");
        B = GameObject.Find("B");
        R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
        G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
        B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);

        StartCoroutine("WaitAndQuit");
	}

    // Update is called once per frame
    void Update () {
        if (FogTransition)
        {
            RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 1);
            Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 1);
            // Large per-frame steps make this fog close quickly. From a start distance of 10,
            // twenty steps reach 0 and cut the end distance by 30.
            if (RenderSettings.fogStartDistance > 0.2f)
            {
                RenderSettings.fogStartDistance -= 0.5f;
                RenderSettings.fogEndDistance -= 1.5f;
            }
        }
    }

    IEnumerator WaitAndQuit()
    {
        yield return new WaitForSeconds(20);

        FogTransition = true;
        iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear"));
        iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear"));
        iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear"));


        // Waits only 3 s here, against 4 s in the other cutscenes, which still lets the 2.5 s
        // colour tween finish first.
        yield return new WaitForSeconds(3);

        GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
        Instantiate(TitreLevelPrefab, new Vector3(Camera1.gameObject.transform.position.x, Camera1.gameObject.transform.position.y, Camera1.gameObject.transform.position.z), Quaternion.Euler(Camera1.gameObject.transform.rotation.eulerAngles.x, Camera1.gameObject.transform.rotation.eulerAngles.y, Camera1.gameObject.transform.rotation.eulerAngles.z));

        yield return new WaitForSeconds(3);
        // Loads the level 3 s after the music fade and title spawn start.
        SceneManager.LoadScene("Level14");
    }
}
