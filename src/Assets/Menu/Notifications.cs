/*
 * Runs when the menu starts. It clears the NewNotification and InfiniteSlowMotion flags, then
 * handles the day. On Saturdays it forces slow motion on and fetches the notification. On other
 * days GetSlowMo first reads a remote "Oui"/"Non" switch into InfiniteSlowMotion, then starts
 * GetNotif.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Notifications : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.SetInt("NewNotification", 0);
        PlayerPrefs.SetInt("InfiniteSlowMotion", 0);
        // Compares the English enum name of the local weekday, so culture settings do not change
        // the match.
        if (DateTime.Now.DayOfWeek.ToString() == "Saturday")
        {
            PlayerPrefs.SetInt("InfiniteSlowMotion", 1);
            StartCoroutine("GetNotif");
        }
        else
        {
            StartCoroutine("GetSlowMo");
        }
    }
    IEnumerator GetSlowMo()
    {
        WWW wwwSlowMo = new WWW("https://downloads.example/uc?export=download&id=slowmotion-switch");
        yield return wwwSlowMo;

        if(!string.IsNullOrEmpty(wwwSlowMo.error))
        {
            
                PlayerPrefs.SetInt("InfiniteSlowMotion", 0);
        
        }
        // Any reply other than "Oui" or "Non" leaves the 0 set in Start.
        if(wwwSlowMo.text == "Non")
        {
            PlayerPrefs.SetInt("InfiniteSlowMotion", 0);
        }
        if (wwwSlowMo.text == "Oui")
        {
            PlayerPrefs.SetInt("InfiniteSlowMotion", 1);
        }
        StartCoroutine("GetNotif");
    }

    IEnumerator GetNotif()
    {
        WWW wwwNotif = new WWW("https://downloads.example/uc?export=download&id=notification-text");
        yield return wwwNotif;

        if(!string.IsNullOrEmpty(wwwNotif.error))
        {
            yield break;
        }

        if(wwwNotif.text != "Non")
        {
            // Any text except "Non" is shown through the Menu component's ShowNotification
            // coroutine.
            GetComponent<Menu>().StartCoroutine("ShowNotification");
            GameObject.Find("NotificationsText").GetComponent<Text>().text = wwwNotif.text;
        }
    }
}
