/*
 * Runs when the level-complete panel is enabled: it starts each anims entry scaling in 0.15
 * seconds after the one before, pays LevelReward into CostsManager, shows the new total and adds
 * one to the LCCount pref. Each enable pays again. The double-reward button asks AdsManager for a
 * rewarded video, and Next loads VehicleSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompleteHandler : MonoBehaviour
{
    public GameObject[] anims;
    public Text TotalCash;
    public int LevelReward;
    public GameObject DoubleRewardButton;
    public static LevelCompleteHandler instance;

    void OnEnable()
    {
        instance = this;
        float delayVal = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delayVal, "easeType", iTween.EaseType.easeOutBack));
            delayVal += 0.15f;
        }
        CostsManager.AddCash(LevelReward);
        UpdateLCTotalCash();
        PlayerPrefs.SetInt("LCCount", PlayerPrefs.GetInt("LCCount") + 1);
    }

    public void UpdateLCTotalCash()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void DoubleRewardCal()
    {
        CostsManager.AddCash(LevelReward);
    }

    public void DoubleRewardInterOff()
    {
        DoubleRewardButton.GetComponent<Button>().interactable = false;
    }

    public void OnDoubleRewardClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
    }

    public void OnNextClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        SceneManager.LoadScene("VehicleSelection");
    }
}
