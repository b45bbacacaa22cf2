/*
 * Runs a timed, look-triggered dialogue cutscene, then fades the scene to black and loads
 * "Level12". Start records the camera background colour into the x positions of the R, G and B
 * objects and begins ShowText1. Each text coroutine opens a panel, types its message and finally
 * activates a collider. In Update, a ray along the camera's forward direction that hits that
 * collider destroys it and starts the next coroutine. ShowText3 ends by starting Quitting, which
 * sets FogTransition so Update copies the tweened R, G and B values into the fog and background
 * colours.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Cinematic12 : MonoBehaviour {

	/// <summary>
	/// Refilled by the raycast on every frame; Forward holds the camera's forward direction in
	/// world space.
	/// </summary>
	private RaycastHit Hit;
	private Vector3 Forward;
    public GameObject Camera;
    public Text texte1, texte2, texte3;
    public GameObject Image1, Image2, Image3;
    public GameObject Collider1, Collider2;
    private Camera Camera1, Camera2;
    /// <summary>
    /// Scene objects whose x positions carry the red, green and blue channels, so iTween can
    /// animate a colour by moving them; Update reads them back only while FogTransition is set.
    /// </summary>
    private GameObject R, G, B;
    public GameObject TitreLevelPrefab;
    /// <summary>
    /// Set only by Quitting; from then on Update overwrites the fog and background colours every
    /// frame.
    /// </summary>
    private bool FogTransition = false;

    // Use this for initialization
    void Start () {
        
        
        Camera1 = Camera.GetComponent<Camera>();
        R = GameObject.Find("R");
        G = GameObject.Find("G");
        B = GameObject.Find("B");
        // Seeding the x positions with the current background colour makes the later fade start
        // from that colour instead of jumping.
        R.transform.position = new Vector3(Camera1.backgroundColor.r, 0, 0);
        G.transform.position = new Vector3(Camera1.backgroundColor.g, 0, 0);
        B.transform.position = new Vector3(Camera1.backgroundColor.b, 0, 0);
        StartCoroutine("ShowText1");
        
    }

    // Update is called once per frame
    void Update () {
        
        Forward = Camera1.transform.TransformDirection(Vector3.forward);

        // The ray starts at this object's position but points along the camera's forward
        // direction, so looking at a trigger collider is enough to hit it.
        if (Physics.Raycast(transform.position, Forward, out Hit))
        {
            if (Hit.collider.gameObject.name == "Collider1")
            {
                // Destroying the hit collider makes each trigger fire once; otherwise its
                // coroutine would restart on every frame the player keeps looking at it.
                Destroy(Hit.collider.gameObject);
                StartCoroutine("ShowText2");
            }
            if (Hit.collider.gameObject.name == "Collider2")
            {
                Destroy(Hit.collider.gameObject);
                StartCoroutine("ShowText3");
            }
        }


        if (FogTransition)
        {
            RenderSettings.fogColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);
            Camera1.backgroundColor = new Color(R.transform.position.x, G.transform.position.x, B.transform.position.x, 255);
            // Runs per frame, so how fast the fog closes in depends on frame rate. The end
            // distance drops three times as fast as the start, pulling the fog tightly around the
            // camera.
            if (RenderSettings.fogStartDistance > 0)
            {
                RenderSettings.fogStartDistance -= 0.1f;
                RenderSettings.fogEndDistance -= 0.3f;
            }
        }
        
    }

    IEnumerator ShowText1()
    {
        
        // Gives the player 5 seconds in the scene before the first panel opens.
        yield return new WaitForSeconds(5);
        
        // The panel opens in two steps: width first, then height 0.4 s later, both with an
        // overshooting ease.
        iTween.ScaleTo(Image1, iTween.Hash("time", 0.5f, "x", 3.619417f, "easeType", "easeOutBack", "loopType", "none", "delay", 0));
        yield return new WaitForSeconds(0.4f);
        iTween.ScaleTo(Image1, iTween.Hash("time", 0.5f, "y", 1.312535f, "easeType", "easeOutBack", "loopType", "none", "delay", 0));
        yield return new WaitForSeconds(0.8f);
        
        texte1.DOText("Mr Squirrel.", 0.8f);
        
        yield return new WaitForSeconds(0.8f);
        // Each DOText call passes the whole text so far, so the earlier lines stay and only the
        // appended part appears over the given duration.
        texte1.DOText("Mr Squirrel.\n\nI think I understood the whole thing.\nI Can\x2019t talk to you right now, they\x2019re listening.", 3.5f);
        
        yield return new WaitForSeconds(3.5f);
        texte1.DOText("Mr Squirrel.\n\nI think I understood the whole thing.\nI Can\x2019t talk to you right now, they\x2019re listening.\n\nLook to your left.", 1.5f);
        
        yield return new WaitForSeconds(1.5f);
        // From this point on, looking at Collider1 starts ShowText2.
        Collider1.SetActive(true);
    }

    IEnumerator ShowText2() {

        texte1.DOText("", 1f);
        

        yield return new WaitForSeconds(0.5f);

        // Image1 closes height-first and then width while Image2 opens width-first and then
        // height, so the two panels swap in about 0.9 s.
        iTween.ScaleTo(Image1, iTween.Hash("time", 0.5f, "y", 0.05f, "easeType", "easeOut", "loopType", "none", "delay", 0));
        iTween.ScaleTo(Image2, iTween.Hash("time", 0.5f, "x", 4.010001f, "easeType", "easeOutBack", "loopType", "none", "delay", 0));
        yield return new WaitForSeconds(0.4f);

        iTween.ScaleTo(Image1, iTween.Hash("time", 0.5f, "x", 0f, "easeType", "easeOut", "loopType", "none", "delay", 0));
        iTween.ScaleTo(Image2, iTween.Hash("time", 0.5f, "y", 1.17f, "easeType", "easeOutBack", "loopType", "none", "delay", 0));

        yield return new WaitForSeconds(0.8f);
        texte2.DOText("Do you remember Dr Kwong ?", 0.8f);
        

        yield return new WaitForSeconds(0.8f);
        texte2.DOText("Do you remember Dr Kwong ?\nThe communication device with the Octopus…\nI made a mistake, it was more than this.", 3.5f);

        yield return new WaitForSeconds(3.5f);
        texte2.DOText("Do you remember Dr Kwong ?\nThe communication device with the Octopus…\nI made a mistake, it was more than this.\n\nI\x2019m over there ⇢", 1.5f);

        yield return new WaitForSeconds(1.5f);
        // Looking at Collider2 now starts ShowText3.
        Collider2.SetActive(true);
    }

    IEnumerator ShowText3()
    {

        texte2.DOText("", 1f);
        

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(Image2, iTween.Hash("time", 0.5f, "y", 0.05f, "easeType", "easeOut", "loopType", "none", "delay", 0));
        iTween.ScaleTo(Image3, iTween.Hash("time", 0.5f, "x", 3.27f, "easeType", "easeOutBack", "loopType", "none", "delay", 0));

        yield return new WaitForSeconds(0.4f);
        iTween.ScaleTo(Image2, iTween.Hash("time", 0.5f, "x", 0f, "easeType", "easeOut", "loopType", "none", "delay", 0));
        iTween.ScaleTo(Image3, iTween.Hash("time", 0.5f, "y", 0.88f, "easeType", "easeOutBack", "loopType", "none", "delay", 0));

        yield return new WaitForSeconds(0);
        texte3.DOText("I must hurry up, I don\x2019t have much time.\nJust continue your training as usual.\n\nI\x2019ll be back soon.", 5);

        // Allows 5 s of typing plus 2 s of reading before the text is cleared.
        yield return new WaitForSeconds(7);
        texte3.DOText("", 1f);


        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(Image3, iTween.Hash("time", 0.5f, "y", 0.05f, "easeType", "easeOut", "loopType", "none", "delay", 0));

        yield return new WaitForSeconds(0.4f);
        iTween.ScaleTo(Image3, iTween.Hash("time", 0.5f, "x", 0f, "easeType", "easeOut", "loopType", "none", "delay", 0));

        yield return new WaitForSeconds(2);

        // Chaining Quitting only after Image3 has closed keeps the fade from overlapping the last
        // panel.
        StartCoroutine("Quitting");
    }

    IEnumerator Quitting()
    {
        FogTransition = true;
        // Each channel moves linearly to 0 over 2.5 s. Because Update copies them into the
        // colours, the fog and background fade to black.
        iTween.MoveTo(R, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0));
        iTween.MoveTo(G, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0));
        iTween.MoveTo(B, iTween.Hash("time", 2.5f, "x", 0f, "easeType", "linear", "loopType", "none", "delay", 0));

        // This 4 s wait lets the 2.5 s colour tween finish before the music fades and the title
        // appears.
        yield return new WaitForSeconds(4);

        GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
        // Spawns the title prefab at the camera's position and rotation.
        Instantiate(TitreLevelPrefab, new Vector3(Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z), Quaternion.Euler(Camera.transform.rotation.eulerAngles.x, Camera.transform.rotation.eulerAngles.y, Camera.transform.rotation.eulerAngles.z));

        yield return new WaitForSeconds(3);
        // Detaches the MusicManager from its parent just before the scene change.
        GameObject.Find("MusicManager").transform.parent = null;
        SceneManager.LoadScene("Level12");
    }
}
