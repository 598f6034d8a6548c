/*
 * Drives the in-level popup panels: it toggles the pause panel while muting and restoring sound,
 * and opens the level-complete, try-again, rate and share panels. It checks that Audio.instance
 * exists before touching audio, and exposes itself through a static instance set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIHandler : MonoBehaviour
{
    public GameObject PauseBg;
    public GameObject LevelComplete;
    public GameObject TryAgain;
    public GameObject RateBg;
    public GameObject ShareBg;
    public static UIHandler instance;
    // Use this for initialization
    void Start()
    {
        PlayerMove.CameraShift = false;
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// This is a toggle: the pause panel's current active state decides whether the call pauses or
    /// resumes.
    /// </summary>
    public void CallPauseBG()
    {
        if (PauseBg.activeInHierarchy == false)
        {
            PauseBg.SetActive(true);
            if (Audio.instance)
                Audio.instance.VehicleSound.volume = 0;
            AudioListener.volume = 0;
        }
        else
        {
            PauseBg.SetActive(false);
            if (Audio.instance)
                Audio.instance.VehicleSound.volume = 1;
            // Global volume comes back only when the stored Audio setting is 1. A missing key
            // reads as 0, so in that case sound stays muted after resuming.
            if (PlayerPrefs.GetInt("Audio") == 1)
            {
                AudioListener.volume = 1;
            }
        }
    }
    public void CallLevelCompleteBg()
    {
        if(Audio.instance)
        {
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.VehicleSound.clip = null;
        }
     
        LevelComplete.SetActive(true);
    }
    public void CallTryAgainBg()
    {
        if (Audio.instance)
        {
            Audio.instance.MenuGamePlay.clip = null;
            Audio.instance.VehicleSound.clip = null;
        }
        TryAgain.SetActive(true);
    }
    public void CallRatePopUp()
    {
        RateBg.SetActive(true);
    }
    public void CallSharePopUp()
    {
        ShareBg.SetActive(true);
    }
}
