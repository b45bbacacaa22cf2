/*
 * Keeps one music player alive across scene loads and picks its track from the active scene's
 * name. DirectStart maps the scene to a clip and a target volume, restarts playback and starts
 * FadeIn, which tweens AudioSource1 to that volume over two seconds with DOTween. FadeOut tweens
 * the same source to silence; in Level6 it then swaps to the Level7 track and fades back in. Menu
 * and Cinematic1 also start Enchainement, which waits out the current clip and moves on to a
 * follow-up track.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class MusicManager : MonoBehaviour {

    /// <summary>
    /// Both arrays are indexed by level or cinematic number; MusicLevel[0] is not read in this
    /// class, and MusicCinematic[0] holds the Menu track.
    /// </summary>
    public AudioClip[] MusicLevel = new AudioClip[23];
    public AudioClip[] MusicCinematic = new AudioClip[18];
    public AudioClip Level6Bis;
    public AudioSource AudioSource1;
    public AudioSource VictoryAudioSource;
    /// <summary>
    /// Scene name cached by DirectStart and read later by FadeOut and Enchainement, so they act on
    /// the scene that was current when DirectStart last ran.
    /// </summary>
    string ThisLoadedLevel;
    /// <summary>
    /// Target level for FadeIn, set per scene in DirectStart.
    /// </summary>
    float volume;

    void Awake()
    {

        // Without this the object and its music would be destroyed with the first scene change.
        DontDestroyOnLoad(transform.gameObject);

    }
    void Start()
    {

        // Start runs only once for this persistent object, so later scenes need DirectStart called
        // again to change the track.
        DirectStart();
    }

    public void DirectStart () {
        ThisLoadedLevel = SceneManager.GetActiveScene().name;
        // Stops a pending FadeOut so it cannot fade out or replace the new track.
        StopCoroutine("FadeOut");
        if (AudioSource1.clip == null)
        {
            Debug.LogError("T'as oublié de mettre un clip dans le prefab de l'audio manager ducon !");
        }
        // If the playing clip's asset name equals the scene name nothing changes, so the track
        // carries on without restarting.
        if(AudioSource1.clip.name != ThisLoadedLevel)
        {
        // A scene name with no case keeps the previous clip and volume, which are then restarted
        // and faded in below.
        switch(ThisLoadedLevel)
            {

            case "Level1":
                AudioSource1.clip = MusicLevel[1];
                    volume = 0.6f;  
                    break;

            case "Level2":
                AudioSource1.clip = MusicLevel[2];
                    volume = 0.6f;
                    break;

            case "Level3":
                AudioSource1.clip = MusicLevel[3];
                    volume = 0.6f;
                    break;

            case "Level4":
                AudioSource1.clip = MusicLevel[4];
                    volume = 0.6f;
                    break;

            case "Level5":
                AudioSource1.clip = MusicLevel[5];
                    volume = 0.6f;
                    break; 

            case "Level6":
                // Once the SawFakeLevel flag is 1, Level6 plays Level6Bis instead of its usual
                // track.
                if (PlayerPrefs.GetInt("SawFakeLevel") == 1)
                {
                    AudioSource1.clip = Level6Bis;
                    volume = 0.6f;
                }
                else
                {
                AudioSource1.clip = MusicLevel[6];
                    volume = 0.6f;
                }
                break;

            case "Level7":
                AudioSource1.clip = MusicLevel[7];
                    volume = 0.7f;
                    break;

            case "Level8":
                AudioSource1.clip = MusicLevel[8];
                    volume = 0.7f;
                    break;
            case "Level9":
                AudioSource1.clip = MusicLevel[9];
                    volume = 0.7f;
                    break;
            case "Level10":
                AudioSource1.clip = MusicLevel[10];
                    volume = 0.7f;
                    break;
            case "Level11":
                AudioSource1.clip = MusicLevel[11];
                    volume = 0.7f;
                    break;
            case "Level12":
                AudioSource1.clip = MusicLevel[12];
                    volume = 0.7f;
                    break;
            case "Level13":
                AudioSource1.clip = MusicLevel[13];
                    volume = 0.7f;
                    break;
            case "Level14":
                AudioSource1.clip = MusicLevel[14];
                    volume = 0.7f;
                    break;
            case "Level15":
                AudioSource1.clip = MusicLevel[15];
                    volume = 0.7f;
                    break;
            case "Level16":
                // Level16 draws from the cinematic array, not MusicLevel.
                AudioSource1.clip = MusicCinematic[16];
                    volume = 0.7f;
                    break;

            case "Level17":
                AudioSource1.clip = MusicLevel[17];
                volume = 0.7f;
                break;

            case "ArchiveLevel1":
                AudioSource1.clip = MusicLevel[18];
                volume = 0.7f;
                break;
            case "ArchiveLevel2":
                AudioSource1.clip = MusicLevel[19];
                volume = 0.7f;
                break;
            case "ArchiveLevel3":
                AudioSource1.clip = MusicLevel[20];
                volume = 0.7f;
                break;
            case "ArchiveLevel4":
                AudioSource1.clip = MusicLevel[21];
                volume = 0.7f;
                break;
                
            // Menu and Cinematic1 also queue Enchainement to follow this clip with the next one.
            case "Menu":
                AudioSource1.clip = MusicCinematic[0];
                    volume = 0.6f;
                    StartCoroutine("Enchainement");
                    break;

            case "Cinematic1":
                AudioSource1.clip = MusicCinematic[1];
                    volume = 0.5f;
                    StartCoroutine("Enchainement");
                    break;

            case "Cinematic2":
                AudioSource1.clip = MusicCinematic[2];
                volume = 0.5f;
                break;

            case "Cinematic3":
                AudioSource1.clip = MusicCinematic[3];
                volume = 0.5f;
                break;

            case "Cinematic4":
                AudioSource1.clip = MusicCinematic[4];
                volume = 0.5f;
                break;
            case "Cinematic5":
                AudioSource1.clip = MusicCinematic[5];
                volume = 0.5f;
                    break;
            case "Cinematic6":
                AudioSource1.clip = MusicCinematic[6];
                volume = 0.5f;
                break;
            case "Cinematic7":
                AudioSource1.clip = MusicCinematic[7];
                volume = 0.5f;
                break;
            case "Cinematic8":
                AudioSource1.clip = MusicCinematic[8];
                volume = 0.3f;
                break;
            case "Cinematic9":
                AudioSource1.clip = MusicCinematic[9];
                volume = 0.5f;
                break;
            case "Cinematic10":
                AudioSource1.clip = MusicCinematic[10];
                volume = 0.5f;
                break;
            case "Cinematic11":
                AudioSource1.clip = MusicCinematic[11];
                volume = 0.5f;
                break;
            case "Cinematic12":
                AudioSource1.clip = MusicCinematic[12];
                volume = 0.5f;
                break;
            case "Cinematic13":
                AudioSource1.clip = MusicCinematic[13];
                volume = 0.25f;
                break;
            case "Cinematic14":
                AudioSource1.clip = MusicCinematic[14];
                volume = 0.5f;
                break;
            case "Cinematic15":
                AudioSource1.clip = MusicCinematic[15];
                volume = 0.5f;
                break;
            case "Cinematic16":
                AudioSource1.clip = MusicCinematic[16];
                // Volume 0 makes FadeIn tween Cinematic16's track to silence.
                volume = 0.0f;
                break;
            case "Cinematic17":
                AudioSource1.clip = MusicCinematic[17];
                volume = 0.5f;
                break;
            case "MenuShort":
                AudioSource1.clip = MusicCinematic[18];
                volume = 0.6f;
                break;

        }
        AudioSource1.Play();
        // Level1 fades from whatever volume the source already has; every other scene starts from
        // 0 and FadeIn lifts it, e.g. Level7 goes from 0 to 0.7 over two seconds.
        if (ThisLoadedLevel != "Level1")
        {
            StopCoroutine("FadeOut");
            AudioSource1.volume = 0;
        }
        StartCoroutine("FadeIn");
        }
    }
    /// <summary>
    /// Waits 0.1 s, kills any running volume tween so the fade does not compete with a FadeIn, then
    /// fades to 0 over two seconds.
    /// </summary>
    IEnumerator FadeOut()
    {
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
        AudioSource1.DOKill();
        AudioSource1.DOFade(0, 2);
        // In Level6 it waits for the fade to finish, then switches to MusicLevel[7] and fades back
        // up to the stored volume.
        if(ThisLoadedLevel == "Level6")
        {
            yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2));
            AudioSource1.clip = MusicLevel[7];
            AudioSource1.Play();
            StartCoroutine("FadeIn");
        }
    }

    IEnumerator FadeIn()
    {
        // Same 0.1 s wait and DOKill as FadeOut before tweening to volume.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
        AudioSource1.DOKill();
        AudioSource1.DOFade(volume, 2);
    }

    IEnumerator Enchainement()
    {
        // Waits the full length of the clip chosen in DirectStart before switching.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(AudioSource1.clip.length));
        switch (ThisLoadedLevel)
        {
            // Only the Menu and Cinematic1 branches call Play; the cinematic branches below only
            // assign the clip.
            case "Menu":
                AudioSource1.clip = MusicCinematic[18];
                AudioSource1.Play();
                break;
            case "Cinematic1":
                AudioSource1.clip = MusicLevel[1];
                AudioSource1.Play();
                break;
            case "Cinematic2":
                AudioSource1.clip = MusicLevel[2];
                    break;

            case "Cinematic3":
                AudioSource1.clip = MusicLevel[3];
                break;

            case "Cinematic4":
                AudioSource1.clip = MusicLevel[4];
                break;
            case "Cinematic5":
                AudioSource1.clip = MusicLevel[5];
                break;
            case "Cinematic6":
                AudioSource1.clip = MusicLevel[6];
                break;
            case "Cinematic7":
                AudioSource1.clip = MusicLevel[7];
                break;
            case "Cinematic8":
                AudioSource1.clip = MusicLevel[8];
                break;
            case "Cinematic9":
                AudioSource1.clip = MusicLevel[9];
                break;
            case "Cinematic10":
                AudioSource1.clip = MusicLevel[10];
                break;
            case "Cinematic11":
                AudioSource1.clip = MusicLevel[11];
                break;
            case "Cinematic12":
                AudioSource1.clip = MusicLevel[12];
                break;
            case "Cinematic13":
                AudioSource1.clip = MusicLevel[13];
                break;
            case "Cinematic14":
                AudioSource1.clip = MusicLevel[14];
                break;
            case "Cinematic15":
                AudioSource1.clip = MusicLevel[15];
                break;
        }
    }

    public void Win()
    {
        // Plays on its own AudioSource, leaving AudioSource1's track and fades untouched.
        VictoryAudioSource.Play();
    }
}
