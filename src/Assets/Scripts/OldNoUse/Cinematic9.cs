/*
 * Plays a timed scene: a coroutine started in Start switches on preset triangle and cube objects
 * in a fixed order, holds them, stops the "Squares" particles, then switches them off again.
 * During the hiding, the camera background and the fog are tweened to black. After that, the music
 * fades, a title prefab is spawned at the camera, and "Level9" is loaded.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Cinematic9 : MonoBehaviour
{

    public GameObject TitreLevelPrefab;
    private Camera Camera1;

    bool FogTransition = false;


    /// <summary>
    /// The initializer sizes are only defaults that Inspector values replace; the coroutine indexes
    /// up to 12 here and up to 5 in Cubes, so shorter arrays throw IndexOutOfRangeException.
    /// </summary>
    public GameObject[] Triangles = new GameObject[13];
    public GameObject[] Cubes = new GameObject[6];
    void Start()
    {

        // GameObject.Find returns null when no object has this name, so without a
        // "CenterEyeAnchor" this line throws and the sequence never starts.
        Camera1 = GameObject.Find("CenterEyeAnchor").GetComponent<Camera>();
        StartCoroutine("ShowShapes");


    }

    IEnumerator ShowShapes()
    {
        // Shapes start appearing at 8 s, and the delays add up so that the last pair shows 16.3 s
        // after Start.
        yield return new WaitForSeconds(8);
        Triangles[4].SetActive(true);
        yield return new WaitForSeconds(1);
        Triangles[8].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Cubes[4].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Triangles[1].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        Cubes[1].SetActive(true);
        yield return new WaitForSeconds(2);
        Triangles[2].SetActive(true);
        Triangles[0].SetActive(true);
        yield return new WaitForSeconds(0.6f);
        Triangles[11].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Triangles[5].SetActive(true);
        Triangles[9].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Cubes[2].SetActive(true);
        yield return new WaitForSeconds(2);
        Triangles[3].SetActive(true);
        yield return new WaitForSeconds(0.6f);
        Cubes[0].SetActive(true);
        Triangles[6].SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Triangles[3].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Cubes[3].SetActive(true);
        Triangles[7].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Triangles[10].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Cubes[5].SetActive(true);
        Triangles[12].SetActive(true);
        // The full set is held for 6 s; a zero emission rate stops new particles while existing
        // ones live out their lifetime.
        yield return new WaitForSeconds(6);
        GameObject.Find("Squares").GetComponent<ParticleSystem>().emissionRate = 0;
        // Up to Triangles[3], the hide steps reuse the show delays, so those shapes stay visible
        // for about the same span.
        Triangles[4].SetActive(false);
        yield return new WaitForSeconds(1);
        Triangles[8].SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Cubes[4].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Triangles[1].SetActive(false);
        yield return new WaitForSeconds(0.4f);
        Cubes[1].SetActive(false);
        yield return new WaitForSeconds(2);
        Triangles[2].SetActive(false);
        Triangles[0].SetActive(false);
        yield return new WaitForSeconds(0.6f);
        Triangles[11].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Triangles[5].SetActive(false);
        Triangles[9].SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Cubes[2].SetActive(false);
        yield return new WaitForSeconds(2);
        Triangles[3].SetActive(false);
        // The background goes black over 5 s, while the fog colour goes black and its end and
        // start distances go to 0.01 and 0 over 4 s. The remaining shapes are switched off in the
        // first 1.1 s of this fade.
        Camera1.DOColor(new Color(0x0 / 255f, 0x0 / 255f, 0x0 / 255f, 1), 5).SetEase(Ease.Linear);
        DOTween.To(() => RenderSettings.fogColor, x => RenderSettings.fogColor = x, new Color(0x0 / 255f, 0x0 / 255f, 0x0 / 255f, 1), 4f).SetEase(Ease.Linear);
        DOTween.To(() => RenderSettings.fogEndDistance, x => RenderSettings.fogEndDistance = x, 0.01f, 4f).SetEase(Ease.Linear);
        DOTween.To(() => RenderSettings.fogStartDistance, x => RenderSettings.fogStartDistance = x, 0f, 4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        Cubes[0].SetActive(false);
        Triangles[6].SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Triangles[3].SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Cubes[3].SetActive(false);
        Triangles[7].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Triangles[10].SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Cubes[5].SetActive(false);
        Triangles[12].SetActive(false);
        yield return new WaitForSeconds(3);
        // FadeOut is started through the MusicManager component, so the coroutine runs on that
        // object and not on this one.
        GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");

        Instantiate(TitreLevelPrefab, new Vector3(Camera1.gameObject.transform.position.x, Camera1.gameObject.transform.position.y, Camera1.gameObject.transform.position.z), Quaternion.Euler(Camera1.gameObject.transform.rotation.eulerAngles.x, Camera1.gameObject.transform.rotation.eulerAngles.y, Camera1.gameObject.transform.rotation.eulerAngles.z));
        yield return new WaitForSeconds(3);

        // This makes MusicManager a root object before the level is replaced.
        GameObject.Find("MusicManager").transform.parent = null;
        Application.LoadLevel("Level9");
    }






}
