/*
 * Runs the level-failed panel. Each time the panel is enabled, it animates its elements in, grants
 * 100 cash, shows the balance, may hide the unlock-all offer and schedules the play button. Start
 * publishes the instance, reports the fail page to AdsManager and schedules looping button pulses.
 * Button handlers play a click sound, then start rewarded videos, purchases, external links or
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class tryAgainHandler : MonoBehaviour
{
    public GameObject[] anims;
    public Text TotalCash;
    public static tryAgainHandler instance;
    public GameObject DoubleRewardButton, UnlockAllVehicles, PlayButton;
    void OnEnable()
    {
        CcClass.post_show_inter(4, 1L);
        // Each element starts 0.15 s after the previous one, so three elements begin at 0, 0.15
        // and 0.3 s.
        float delayVal = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delayVal, "easeType", iTween.EaseType.easeOutBack));
            delayVal += 0.15f;
        }
        // The 100 cash is added on every enable, not once per level.
        CostsManager.AddCash(100);
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();

        // The offer is hidden by scaling it to zero rather than deactivating it. This happens only
        // when DailyBonus disallows the offer and the Offer setting is 1.
        if (!DailyBonus.CanShowUnlockAllVehicles)
        {
            if (PlayerPrefs.GetInt("Offer") == 1)
            {
                UnlockAllVehicles.GetComponent<RectTransform>().localScale = Vector3.zero;
            }
        }
        // When a next-button delay is set, the play button waits for the fail ad delay plus that
        // delay; for example, 2 + 3 gives 5 s. Otherwise it appears after 1 s.
        if (AdsManager.Instance.nextButtonDelay > 0)
            Invoke("PlayButtonOn", AdsManager.Instance.levelFailAdDelay + AdsManager.Instance.nextButtonDelay);
        else
            Invoke("PlayButtonOn", 1);
        
    }
    public void PlayButtonOn()
    {
        PlayButton.SetActive(true);
        iTween.ScaleTo(PlayButton, iTween.Hash("scale", Vector3.one, "time", 0.5, "delay", 0f, "easeType", iTween.EaseType.easeOutBack));
    }
    public void UpdateLFCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }
    public void PunchAnims()
    {
        iTween.PunchScale(DoubleRewardButton, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f,"looptype",iTween.LoopType.loop));
        if (DailyBonus.CanShowUnlockAllVehicles)
        {
            if (PlayerPrefs.GetInt("Offer") == 0)
            {
                iTween.PunchScale(UnlockAllVehicles, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
            }
        }
    }
    void Start()
    {
        // This is checked only once, here. If either button is inactive at Start, the pulses never
        // start.
        if (DoubleRewardButton.activeInHierarchy && UnlockAllVehicles.activeInHierarchy)
        {
            Invoke("PunchAnims", 2);
        }
        instance = this;
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, 2, ThirdPersonController.LevelNum);
    }
    public void FShare()
    {
        CaltaVoLibHandler.Instance.FBShare(string.Empty);
    }
    public void FLike()
    {
        // With no network connection, a toast is shown instead of opening the page.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://www.facebook.com/examplegamestudio/");
        }
        else
        {
            CaltaVoLibHandler.Instance.ShowToast("No Internet");
        }
    }
    public void OnDoubleRewardClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
        // Stops the looping pulse started in PunchAnims, so the button no longer animates.
        iTween.Stop(DoubleRewardButton);
    }
    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }
    public void OnTryAgainNext()
    {
  
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
       
        SceneManager.LoadScene("VehicleSelection");
    }
    public void OnFreeCashClick()
    {

        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }
    public void OnHomeClick()
    {
    
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        
        SceneManager.LoadScene("menu");
    }
    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }
    public void UnlockAllVehiclesClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        Purchaser.Instance.BuyProductID(1);
    }
}
