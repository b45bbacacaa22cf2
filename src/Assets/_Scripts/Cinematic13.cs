/*
 * Plays a fixed-length cutscene, then fades to black and loads "Level13". Start seeds the R, G and
 * B objects' x positions from the camera background colour. After 31.5 s the routine stops the
 * dust emission and tweens those positions to 0, while Update copies them into the fog and
 * background colours and pulls the fog in. It then fades the music, spawns the title at the camera
 * and loads the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Cinematic13 : MonoBehaviour {

    private GameObject R, G, B;
    private Camera Camera1;
    private bool FogTransition = false;
    public GameObject TitreLevelPrefab;

    // Use this for initialization
    void Start () {
        
        // The camera is found by the object name "CenterEyeAnchor", not through an inspector
        // field.
        Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();

        R = GameObject.Find("R");
        G = GameObject.Find("G");
        B = GameObject.Find("B");
        R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
        G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
        B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);

        StartCoroutine("Cinematic13Routine");
    }

    // Update is called once per frame
    void Update () {
        if (FogTransition)
        {
            RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 1);
            Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 1);
            // For example, a start distance of 3 shrinks for about 97 frames ((3 − 0.1) / 0.03).
            // Over that time the end distance drops by roughly 8.7.
            if (RenderSettings.fogStartDistance > 0.1f)
            {
                RenderSettings.fogStartDistance -= 0.03f;
                RenderSettings.fogEndDistance -= 0.09f;
            }
        }
    }

    IEnumerator Cinematic13Routine()
    {
        // The whole cutscene length is this single fixed delay; nothing in this class shortens it.
        yield return new WaitForSeconds(31.5f);

        // Stops new dust particles from spawning, so the fade happens over an emptying scene.
        GameObject.Find("Dust").GetComponent<ParticleSystem>().emissionRate = 0;
        FogTransition = true;
        iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0));
        iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0));
        iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0));

        yield return new WaitForSeconds(4);

        GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
        Instantiate(TitreLevelPrefab, new Vector3(Camera1.gameObject.transform.position.x, Camera1.gameObject.transform.position.y, Camera1.gameObject.transform.position.z), Quaternion.Euler(Camera1.gameObject.transform.rotation.eulerAngles.x, Camera1.gameObject.transform.rotation.eulerAngles.y, Camera1.gameObject.transform.rotation.eulerAngles.z));

        yield return new WaitForSeconds(3);
        // Detaches the MusicManager from its parent before the scene load, as Cinematic12 does.
        GameObject.Find("MusicManager").transform.parent = null;
        SceneManager.LoadScene("Level13");
    }
}
