/*
 * On start, randomizes this wall once based on the saved Round value. It picks either an
 * axis-aligned tall slab shifted in x or a wide slab shifted in y. The length is 14 on the
 * unrandomized axis, and the other axis gets a random thickness. The shift is measured from the
 * wall's placed position, and after round 13 it can sit closer to that position.
 */
using UnityEngine;
using System;

public class WallBehavior : MonoBehaviour {


    public void Start()
    {
        // The original position is saved before any change, so every random offset is relative to
        // where the wall was placed.
        Vector3 co = this.transform.position;
        // GetInt returns 0 when the Round key is missing, so a missing key counts as an early
        // round.
        if (PlayerPrefs.GetInt("Round") <= 13)
        {
            // On heads the slab is thin in z and offset in x. Otherwise it is thin in y and offset
            // in y.
            if (UnityEngine.Random.value > 0.5f)
            {
                // Rounds below 9 allow a thickness of up to 5.5, and rounds 9 to 13 cap it at 5.
                if (PlayerPrefs.GetInt("Round") < 9)
                {
                    this.transform.localScale = new Vector3(2, 14, UnityEngine.Random.Range(2f, 5.5f));
                }
                else
                {
                    this.transform.localScale = new Vector3(2, 14, UnityEngine.Random.Range(2f, 5f));
                }
                if (UnityEngine.Random.value > 0.5f)
                {
                    // With co.x = 10, the wall lands between 4 and 7 or between 13 and 16, always
                    // at least 3 units off center.
                    this.transform.position = new Vector3(UnityEngine.Random.Range(co.x - 6f, co.x - 3f), co.y, co.z);
                }
                else
                {
                    this.transform.position = new Vector3(UnityEngine.Random.Range(co.x + 3f, co.x + 6f), co.y, co.z);
                }

            }
            else
            {
                if (PlayerPrefs.GetInt("Round") < 9)
                {
                    this.transform.localScale = new Vector3(2, UnityEngine.Random.Range(2f, 5.5f), 14);
                }
                else
                {
                    this.transform.localScale = new Vector3(2, UnityEngine.Random.Range(2f, 5f), 14);
                }

                if (UnityEngine.Random.value > 0.5f)
                {
                    this.transform.position = new Vector3(co.x, UnityEngine.Random.Range(co.y - 6f, co.y - 3f), co.z);
                }
                else
                {
                    this.transform.position = new Vector3(co.x, UnityEngine.Random.Range(co.y + 3f, co.y + 6f), co.z);
                }
            }
        }
        else
        {
            // Past round 13 the minimum offset drops from 3 to 1. With co.x = 10, the x range
            // becomes 4 to 9 or 11 to 16.
            if (UnityEngine.Random.value > 0.5f)
            {
                if (PlayerPrefs.GetInt("Round") < 9)
                {
                    this.transform.localScale = new Vector3(2, 14, UnityEngine.Random.Range(2f, 5.5f));
                }
                else
                {
                    this.transform.localScale = new Vector3(2, 14, UnityEngine.Random.Range(2f, 5f));
                }
                if (UnityEngine.Random.value > 0.5f)
                {
                    this.transform.position = new Vector3(UnityEngine.Random.Range(co.x - 6f, co.x - 1f), co.y, co.z);
                }
                else
                {
                    this.transform.position = new Vector3(UnityEngine.Random.Range(co.x + 1f, co.x + 6f), co.y, co.z);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("Round") < 9)
                {
                    this.transform.localScale = new Vector3(2, UnityEngine.Random.Range(2f, 5.5f), 14);
                }
                else
                {
                    this.transform.localScale = new Vector3(2, UnityEngine.Random.Range(2f, 5f), 14);
                }

                if (UnityEngine.Random.value > 0.5f)
                {
                    // With co.y = 10, the wall lands between 4 and 9 or between 11 and 16.
                    this.transform.position = new Vector3(co.x, UnityEngine.Random.Range(co.y - 6f, co.y - 1f), co.z);
                }
                else
                {
                    this.transform.position = new Vector3(co.x, UnityEngine.Random.Range(co.y + 1f, co.y + 6f), co.z);
                }
            }
        }
    }
}
