/*
 * Runs an endless track built from three segments, Pack1, Pack2 and Pack3, that leapfrog ahead of
 * the player. Entering a segment's trigger moves the next one in the cycle 44 units further along
 * z and starts its NewDifficulty coroutine, which lays out that segment's obstacles for the
 * current round. Each pass through Pack3 raises the Round value in PlayerPrefs, speeds up the
 * Bullet component on OVRCameraRig and spawns a bonus. Later rounds add more cubes, walls and
 * lasers, and some rounds put a special segment on Pack2 instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PackBehavior : MonoBehaviour {

    public GameObject[] Cubes = new GameObject[528];
    public GameObject[] CubeObstacle = new GameObject[17];
    public GameObject[] PackSpecial = new GameObject[10];
    public GameObject Pack1;
    public GameObject Pack2;
    public GameObject Pack3;
    public GameObject Light1;
    public GameObject Light2;
    public GameObject Light3;
    public GameObject Light4;
    public GameObject CubePrefab;
    public GameObject Laser1;
    public GameObject Laser2;
    public GameObject Wall1;
    public GameObject Wall2;
    public GameObject BonusPrefab;
    public GameObject FauxMur;
    /// <summary>
    /// Bullet component on OVRCameraRig, shared by all three segments; its speed rises by 1 each
    /// round.
    /// </summary>
    Bullet Bullet;
    GameObject Obstacle;
    string Name;
    Vector3 ThisPosition;
    Vector3 ThisPosition2;

    void Awake()
    {
     Bullet = GameObject.Find("OVRCameraRig").GetComponent<Bullet>();
     // Every segment's Awake writes the same values, so a new run starts at round 1 with speed 18.
     PlayerPrefs.SetInt("Round", 1);
     Bullet.BulletSpeed = 18f;
        Name = gameObject.name;
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            ThisPosition = transform.position;
            // FauxMur is moved to sit 50 units behind whichever segment was just entered.
            FauxMur.transform.position = new Vector3(ThisPosition.x, ThisPosition.y, ThisPosition.z - 50);
            switch (Name)
            {
                case "Pack1":
                    // 44 is the gap between segments: entering Pack1 at z 100 sends Pack2 to 144,
                    // Pack2 then sends Pack3 to 188, and Pack3 sends Pack1 to 232 and starts the
                    // next round.
                    Pack2.transform.position = new Vector3(ThisPosition.x, ThisPosition.y, ThisPosition.z + 44);
                    Pack2.GetComponent<PackBehavior>().StartCoroutine("NewDifficulty");
                    break;
                case "Pack2":
                    Pack3.transform.position = new Vector3(ThisPosition.x, ThisPosition.y, ThisPosition.z + 44);
                    Pack3.GetComponent<PackBehavior>().StartCoroutine("NewDifficulty");
                    break;
                case "Pack3":
                    Pack1.transform.position = new Vector3(ThisPosition.x, ThisPosition.y, ThisPosition.z + 44);
                    Pack1.GetComponent<PackBehavior>().StartCoroutine("NewDifficulty");
                    PlayerPrefs.SetInt("Round", PlayerPrefs.GetInt("Round") + 1);
                    Bullet.BulletSpeed += 1f;
                    // The bonus lands 33 units ahead, with x and y each within 4 of the segment's
                    // position.
                    Obstacle = Instantiate(BonusPrefab, new Vector3(Random.Range(ThisPosition.x - 4, ThisPosition.x + 4), Random.Range(ThisPosition.y - 4, ThisPosition.y + 4), ThisPosition.z + 33), transform.rotation) as GameObject;
                    break;
            }
            
        }
    }

    /// <summary>
    /// Sets each light pair independently: one of Light1/Light2 and one of Light3/Light4, each with
    /// even odds.
    /// </summary>
    void NewPosition()
    {
        if(Random.Range(0f,1f) >0.5f)
        {
            Light1.SetActive(true);
            Light2.SetActive(false);
        }
        else
        {
            Light2.SetActive(true);
            Light1.SetActive(false);
        }
        if (Random.Range(0f, 1f) > 0.5f)
        {
            Light3.SetActive(true);
            Light4.SetActive(false);
        }
        else
        {
            Light4.SetActive(true);
            Light3.SetActive(false);
        }
    }
    public IEnumerator NewDifficulty()
    {
        // Position is read before the 0.2 s wait; the caller has already moved the segment, so
        // this is its new spot.
        ThisPosition2 = transform.position;
        yield return new WaitForSeconds(0.2f);
        NewPosition();
        int ActualRound = PlayerPrefs.GetInt("Round");
        // Round bands: 1 to 3 only cubes, 4 to 6 cubes and one wall, 7 and 8 add a laser, 9 and 10
        // a second wall, and from 11 on two walls and two lasers.
        if (ActualRound < 4)
        {
            // Random.Range with ints excludes the top, so 5 to 9 cubes; the largest count used
            // anywhere is 16, within the 17 CubeObstacle slots.
            int quantity = Random.Range(5, 10);
            for (int i = 0; i < quantity; i++)
            {
                CubeObstacle[i].transform.position = new Vector3(Random.Range(ThisPosition2.x - 5, ThisPosition2.x + 5), Random.Range(ThisPosition2.y - 5, ThisPosition2.y + 5), Random.Range(ThisPosition2.z - 7, ThisPosition2.z + 10));
            }
        }
        if(ActualRound >= 4 && ActualRound < 7)
        {
            int quantity = Random.Range(12, 14);
            // Cubes beyond quantity are not moved and stay where an earlier layout left them.
            for (int i = 0; i < quantity; i++)
            {
                CubeObstacle[i].transform.position = new Vector3(Random.Range(ThisPosition2.x - 5, ThisPosition2.x + 5), Random.Range(ThisPosition2.y - 5, ThisPosition2.y + 5), Random.Range(ThisPosition2.z - 7, ThisPosition2.z + 8));
            }
            Wall1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 10, ThisPosition2.z + 20));
            // WallBehavior.Start is called by hand after each move, since Unity runs Start only
            // once per component.
            Wall1.GetComponent<WallBehavior>().Start();
        }
        if(ActualRound == 7 && gameObject.name == "Pack2")
        {
            // Random.Range(0, 6) picks one of the first six PackSpecial entries and places it on
            // this segment; no cubes, walls or lasers are moved.
            PackSpecial[Random.Range(0, 6)].transform.position = ThisPosition2;
        }
        if (ActualRound == 7 && gameObject.name == "Pack1" || ActualRound == 7 && gameObject.name == "Pack3")
        {
            int quantity = Random.Range(14, 17);
            for (int i = 0; i < quantity; i++)
            {
                CubeObstacle[i].transform.position = new Vector3(Random.Range(ThisPosition2.x - 5, ThisPosition2.x + 5), Random.Range(ThisPosition2.y - 5, ThisPosition2.y + 5), Random.Range(ThisPosition2.z - 6, ThisPosition2.z +4));
            }
            Wall1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 10, ThisPosition2.z + 20));
            Wall1.GetComponent<WallBehavior>().Start();
            Laser1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 21, ThisPosition2.z + 30));
        }
        // With integer rounds this band is round 8 alone.
        if (ActualRound > 7 && ActualRound < 9)
        {
            int quantity = Random.Range(14, 17);
            for (int i = 0; i < quantity; i++)
            {
                CubeObstacle[i].transform.position = new Vector3(Random.Range(ThisPosition2.x - 5, ThisPosition2.x + 5), Random.Range(ThisPosition2.y - 5, ThisPosition2.y + 5), Random.Range(ThisPosition2.z - 6, ThisPosition2.z + 4));
            }
            Wall1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 10, ThisPosition2.z + 20));
            Wall1.GetComponent<WallBehavior>().Start();
            Laser1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 21, ThisPosition2.z + 30));
        }
        if(ActualRound >= 9 && ActualRound < 11)
        {
            int quantity = Random.Range(14, 17);
            for (int i = 0; i < quantity; i++)
            {
                CubeObstacle[i].transform.position = new Vector3(Random.Range(ThisPosition2.x - 5, ThisPosition2.x + 5), Random.Range(ThisPosition2.y - 5, ThisPosition2.y + 5), Random.Range(ThisPosition2.z - 7, ThisPosition2.z + 4));
            }
                // From round 9 the walls split: Wall1 sits 6 to 9 units ahead and Wall2 13 to 20.
                Wall1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 6, ThisPosition2.z + 9));
                Wall1.GetComponent<WallBehavior>().Start();
                Wall2.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 13, ThisPosition2.z + 20));
                Wall2.GetComponent<WallBehavior>().Start();
                Laser1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 21, ThisPosition2.z + 30));
        }
        if(ActualRound >= 11)
        {

        // Pack2 gets a special segment on every fifth round from 12 to 72, e.g. round 17. Pack1
        // and Pack3 in round 17, and Pack2 in any other round from 11 on, get the full layout
        // below.
        if (ActualRound == 12 && gameObject.name == "Pack2" || ActualRound == 17 && gameObject.name == "Pack2"
            || ActualRound == 22 && gameObject.name == "Pack2" || ActualRound == 27 && gameObject.name == "Pack2"
            || ActualRound == 32 && gameObject.name == "Pack2" || ActualRound == 37 && gameObject.name == "Pack2"
            || ActualRound == 42 && gameObject.name == "Pack2" || ActualRound == 47 && gameObject.name == "Pack2"
            || ActualRound == 52 && gameObject.name == "Pack2" || ActualRound == 57 && gameObject.name == "Pack2"
            || ActualRound == 62 && gameObject.name == "Pack2" || ActualRound == 67 && gameObject.name == "Pack2"
            || ActualRound == 72 && gameObject.name == "Pack2")
        {
            PackSpecial[Random.Range(0, 6)].transform.position = ThisPosition2;
        }
        else
        {
                int quantity = Random.Range(14, 17);
                for (int i = 0; i < quantity; i++)
                {
                    CubeObstacle[i].transform.position = new Vector3(Random.Range(ThisPosition2.x - 5, ThisPosition2.x + 5), Random.Range(ThisPosition2.y - 5, ThisPosition2.y + 5), Random.Range(ThisPosition2.z - 8, ThisPosition2.z + 4));
                }
                Wall1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 6, ThisPosition2.z + 9));
                Wall1.GetComponent<WallBehavior>().Start();
                Wall2.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 13, ThisPosition2.z + 20));
                Wall2.GetComponent<WallBehavior>().Start();
                // The two lasers take separate z bands, 22 to 25 and 26 to 30, so they stay apart.
                Laser1.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 22, ThisPosition2.z + 25));
                Laser2.transform.position = new Vector3(ThisPosition2.x, ThisPosition2.y, Random.Range(ThisPosition2.z + 26, ThisPosition2.z + 30));
                // Each laser independently takes one of two rotations with even odds.
                if(Random.Range(0f,1f) >0.5f)
                {
                    Laser1.transform.rotation = Quaternion.Euler(90, 90, 0);
                }
                else
                {
                    Laser1.transform.rotation = Quaternion.Euler(0, 90, 0);
                }
                if (Random.Range(0f, 1f) > 0.5f)
                {
                    Laser2.transform.rotation = Quaternion.Euler(90, 90, 0);
                }
                else
                {
                    Laser2.transform.rotation = Quaternion.Euler(0, 90, 0);
                }
            }
        }
    }
}
