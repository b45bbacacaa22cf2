/*
 * Runs a one-time scripted sequence when the player enters this trigger and saves it in
 * PlayerPrefs so later loads start the player further on. OtherWorld clears spawned trails, pauses
 * Bullet, hands off to Walter and MusicManager, then moves the player and resumes at speed 20.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level6 : MonoBehaviour
{
    private bool ActivatePinball;
    private GameObject Player;
    private Bullet Bullet;

    void Start()
    {
        Player = GameObject.Find("OVRCameraRig"); 
        Bullet = Player.GetComponent<Bullet>();
        // GetInt returns 0 for an unset key, so only the 1 saved by OtherWorld skips ahead.
        if (PlayerPrefs.GetInt("SawFakeLevel") == 1)
        {
            Player.transform.position = new Vector3(5.33f, 4.42f, 13.87f);
            Bullet.BulletSpeed = 20;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !ActivatePinball)
        {
            StartCoroutine("OtherWorld");
        }
    }

    private IEnumerator OtherWorld()
    {
        foreach (GameObject thisTrail in GameObject.FindGameObjectsWithTag("Trail"))
        {
            if (thisTrail.name == "Trail(Clone)")
            {
                Destroy(thisTrail);
            }
        }

        PlayerPrefs.SetInt("SawFakeLevel",1);

        // This is set before the first yield, so a second trigger entry cannot restart the
        // sequence.
        ActivatePinball = true;
        Bullet.Shake();
        GameObject.Find("MusicManager").GetComponent<MusicManager>().StartCoroutine("FadeOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.2f));
        Bullet.IsOnPause = true;
        GameObject.Find("Walter").GetComponent<Walter>().StartCoroutine("Level6");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(4f));
        GameObject.Find("MusicManager").GetComponent<MusicManager>().DirectStart();
        // The collider stays off through the 0.5-second move and the 2-second wait after it.
        Player.GetComponent<BoxCollider>().enabled = false;
        Player.transform.DOMove(new Vector3(5.33f, 4.42f, 24), 0.5f, true);
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2f));
        Player.GetComponent<BoxCollider>().enabled = true;
        Bullet.IsOnPause = false;
        Bullet.BulletSpeed = 20;
    }
}
