/*
 * Keeps CashText equal to CostsManager's cash, refreshing once in Start and on each
 * _CoinHastoUpdate while enabled. Start also plays the menu music, shows the first-bonus popup
 * while the FirstBonus pref is 0, and reports the menu to AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour
{
    public static MenuHandler instance;
    public GameObject LanguagePopUp;
    public GameObject FirstBonusPopUp;
    public Text CashText;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        CostsManager._CoinHastoUpdate += MenuHandlerCashUpdate;
    }

    void OnDisable()
    {
        CostsManager._CoinHastoUpdate -= MenuHandlerCashUpdate;
    }

    void Start()
    {
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.Menu);
        }
        MenuHandlerCashUpdate();
        if (PlayerPrefs.GetInt("FirstBonus") == 0)
        {
            FirstBonusPopUp.SetActive(true);
        }
        AdsManager.Instance.SetStatus(ReachedPage.Menu);
    }

    public void MenuHandlerCashUpdate()
    {
        CashText.text = CostsManager.GetAvaliableCash().ToString();
    }
}
