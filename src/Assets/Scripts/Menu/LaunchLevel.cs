/*
 * Drives one level-select button whose GameObject name doubles as its PlayerPrefs key, where a
 * stored 1 means unlocked. Unlocked buttons show their saved score and, for most levels, drop
 * their lock overlay. Locked bonus and archive buttons are removed from the menu, and other locked
 * buttons just lose their score Panel. ShowScore runs only for unlocked buttons and reads keys
 * built from the same name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LaunchLevel : MonoBehaviour
{
    public bool Unlocked;
    string Name;

    void Start()
    {
        Name = this.name;
        // Level1 is written as unlocked on every button's Start, so the first level can always be
        // opened.
        PlayerPrefs.SetInt("Level1", 1);
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            Unlocked = true;
            ShowScore();
            // Unlocked Level1, BonusLevel1, BonusLevel2 and ArchiveLevel1 keep their children;
            // every other unlocked level has its LockedImage and Locker destroyed.
            if (Name != "Level1" && Name != "BonusLevel1" && Name != "BonusLevel2" && Name != "ArchiveLevel1")
            {
                Destroy(transform.Find("LockedImage").gameObject);
                Destroy(transform.Find("Locker").gameObject);
            }
        }
        else if (Name == "BonusLevel1" || Name == "BonusLevel2" || Name == "ArchiveLevel1" || Name == "ArchiveLevel2" || Name == "ArchiveLevel3" || Name == "ArchiveLevel4")
        {
            if (Name == "ArchiveLevel1")
            {
                // A locked ArchiveLevel1 takes the whole archive section with it: the Archives
                // object and the buttons for archives 2 to 4.
                Destroy(GameObject.Find("Archives"));
                Destroy(GameObject.Find("ArchiveLevel2"));
                Destroy(GameObject.Find("ArchiveLevel3"));
                Destroy(GameObject.Find("ArchiveLevel4"));
                Destroy(gameObject);
            }
            if (Name == "BonusLevel1")
            {
                Destroy(gameObject);
            }
            if (Name == "BonusLevel2")
            {
                Destroy(gameObject);
            }
            if (Name == "ArchiveLevel2" || Name == "ArchiveLevel3" || Name == "ArchiveLevel4")
            {
                // Locked ArchiveLevel2 to 4 change nothing themselves.
                return;
            }
        }
        else
        {
            Destroy(transform.Find("Panel").gameObject);
        }
    }
    void ShowScore()
    {
        // BonusLevel2's five slots read Level171Score to Level175Score; BonusLevel1 reads
        // Level161Score to Level165Score.
        if (Name == "BonusLevel1" || Name == "BonusLevel2")
        {
            Transform panel = transform.Find("Panel");
            switch (Name)
            {
                case "BonusLevel2":
                    panel.Find("Score1").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level171Score");
                    panel.Find("Score2").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level172Score");
                    panel.Find("Score3").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level173Score");
                    panel.Find("Score4").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level174Score");
                    panel.Find("Score5").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level175Score");
                    break;

                case "BonusLevel1":
                    panel.Find("Score1").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level161Score");
                    panel.Find("Score2").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level162Score");
                    panel.Find("Score3").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level163Score");
                    panel.Find("Score4").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level164Score");
                    panel.Find("Score5").GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("Level165Score");
                    break;
            }
        }
        else
        {
            // PlayerPrefs.GetFloat gives 0 for a missing key; e.g. Level3 with Level3Score 120.5
            // shows "Score : 120.5".
            transform.Find("Panel").transform.Find("Score").GetComponent<Text>().text = "Score : " + PlayerPrefs.GetFloat(gameObject.name + "Score");
        }
    }
}
