/*
 * Lights each checkpoint green once when the player touches it and records progress in static
 * flags shared by every instance. Each checkpoint also turns its matching Voyant indicator green
 * and plays its audio. Checkpoints 1 to 4 together open Door1 and Door2, and checkpoints 5 and 6
 * open Door3 and Door4.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    /// <summary>
    /// This per-instance latch makes a checkpoint react only to the player's first touch.
    /// </summary>
    private bool On;
    /// <summary>
    /// These flags are static, so every instance sees the same progress and any checkpoint can
    /// trigger the door checks.
    /// </summary>
    private static bool CheckPoint1;
    private static bool CheckPoint2;
    private static bool CheckPoint3;
    private static bool CheckPoint4;
    private static bool CheckPoint5;
    private static bool CheckPoint6;
    private static bool DoorsOpen;
    private static bool Doors2Open;

    /// <summary>
    /// Every instance clears all shared flags, so progress restarts when the scene starts even
    /// though statics outlive a scene reload.
    /// </summary>
    void Start()
    {
        CheckPoint1 = false;
        CheckPoint2 = false;
        CheckPoint3 = false;
        CheckPoint4 = false;
        CheckPoint5 = false;
        CheckPoint6 = false;
        DoorsOpen = false;
        Doors2Open = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !On)
        {
            On = true;
            GetComponent<Renderer>().material.color = new Color(0, 1, 0, 1);
            GetComponent<AudioSource>().Play();

            if (gameObject.name == "CheckPoint1")
            {
                CheckPoint1 = true;
                GameObject.Find("Voyant1").GetComponent<Renderer>().material.color = new Color(0,1,0,1);
            }

            if (gameObject.name == "CheckPoint2")
            {
                CheckPoint2 = true;
                GameObject.Find("Voyant2").GetComponent<Renderer>().material.color = new Color(0, 1, 0, 1);
            }

            if (gameObject.name == "CheckPoint3")
            {
                CheckPoint3 = true;
                GameObject.Find("Voyant3").GetComponent<Renderer>().material.color = new Color(0, 1, 0, 1);
            }

            if (gameObject.name == "CheckPoint4")
            {
                CheckPoint4 = true;
                GameObject.Find("Voyant4").GetComponent<Renderer>().material.color = new Color(0, 1, 0, 1);
            }

            if (gameObject.name == "CheckPoint5")
            {
                CheckPoint5 = true;
                GameObject.Find("Voyant5").GetComponent<Renderer>().material.color = new Color(0, 1, 0, 1);
            }

            if (gameObject.name == "CheckPoint6")
            {
                CheckPoint6 = true;
                GameObject.Find("Voyant6").GetComponent<Renderer>().material.color = new Color(0, 1, 0, 1);
            }

            // This runs on every first touch, so whichever of the four is lit last opens the
            // doors; DoorsOpen stops the rotation running twice.
            if (CheckPoint1 && CheckPoint2 && CheckPoint3 && CheckPoint4 && !DoorsOpen)
            {
                DoorsOpen = true;
                OpenDoors();
            }

            if (CheckPoint5 && CheckPoint6 && !Doors2Open)
            {
                Doors2Open = true;
                OpenDoors2();
            }
        }
    }

    private void OpenDoors()
    {
        // iTween RotateBy counts in full turns, so 0.33 is about 119 degrees, and the two doors
        // swing in opposite directions.
        iTween.RotateBy(GameObject.Find("Door1"), iTween.Hash("time", 0.6f, "z", 0.33f, "easeType", "easeOut", "loopType", "none", "delay", 0));
        iTween.RotateBy(GameObject.Find("Door2"), iTween.Hash("time", 0.6f, "z", -0.33f, "easeType", "easeOut", "loopType", "none", "delay", 0));
    }

    private void OpenDoors2()
    {
        iTween.RotateBy(GameObject.Find("Door3"), iTween.Hash("time", 0.6f, "z", 0.33f, "easeType", "easeOut", "loopType", "none", "delay", 0));
        iTween.RotateBy(GameObject.Find("Door4"), iTween.Hash("time", 0.6f, "z", -0.33f, "easeType", "easeOut", "loopType", "none", "delay", 0));
    }
}
