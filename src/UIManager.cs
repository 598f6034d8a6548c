/*
 * Switches among the main screens by deactivating them all and activating one, and shows the
 * pause, complete and fail panels on top. Static fields hold navigation state for as long as the
 * application runs: present and prevpage record the last two screens shown, for ShowBackPage, and
 * defaultpage set to "levels" makes Awake open level select.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

    public GameObject Menu, SelectLevel, Upgrade, Settings, CoinPurchases, Store, ExtCanvas, Pause, LevelComplete, LevelFail;
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static UIManager obj;
    /// <summary>
    /// Page names stored here are the strings passed to Track and matched in ShowBackPage.
    /// </summary>
    public static string defaultpage=string.Empty, present = string.Empty, prevpage = string.Empty;
    void Awake ()
    {
        obj = this;
        // ShowLevels clears defaultpage, so this request opens level select only once.
        if (defaultpage == "levels")
        {
            ShowLevels();
        }
	}
    public void ShowUpgrade()
    {
        // Unlike ShowMenu, ShowLevels and ShowSettings, this method leaves defaultpage unchanged;
        // the same holds for ShowCoinPurchases and ShowStore.
        Track("upgrade");
        Menu.SetActive(false);
        Upgrade.SetActive(false);
        SelectLevel.SetActive(false);
        Settings.SetActive(false);
        Store.SetActive(false);
        CoinPurchases.SetActive(false);

        Upgrade.SetActive(true);
    }
    public void ShowCoinPurchases()
    {
        Track("coins");
        Menu.SetActive(false);
        Upgrade.SetActive(false);
        SelectLevel.SetActive(false);
        Settings.SetActive(false);
        Store.SetActive(false);
        CoinPurchases.SetActive(true);

        Upgrade.SetActive(false);
    }
    public void ShowStore()
    {
        Track("store");
        Menu.SetActive(false);
        Upgrade.SetActive(false);
        SelectLevel.SetActive(false);
        Settings.SetActive(false);
        Store.SetActive(true);
        CoinPurchases.SetActive(false);

        Upgrade.SetActive(false);
    }
    public void ShowSettings()
    {
        Track("settings");
        Menu.SetActive(false);
        Upgrade.SetActive(false);
        SelectLevel.SetActive(false);
        Settings.SetActive(true);
        Store.SetActive(false);
        CoinPurchases.SetActive(false);

        Upgrade.SetActive(false);
        defaultpage = string.Empty;
    }

    public void ShowMenu()
    {
        Track("menu");
        Menu.SetActive(true);
        Upgrade.SetActive(false);
        SelectLevel.SetActive(false);
        Settings.SetActive(false); 
        Store.SetActive(false);
        CoinPurchases.SetActive(false);

        Upgrade.SetActive(false);
        defaultpage = string.Empty;
    }
    public void ShowLevels()
    {
        Track("levels");
        Menu.SetActive(false);
        Upgrade.SetActive(false);
        SelectLevel.SetActive(true);
        Settings.SetActive(false);
        Store.SetActive(false);
        CoinPurchases.SetActive(false);

        Upgrade.SetActive(false);
        defaultpage = string.Empty;
    }
    public void ShowFail()
    {
        CcClass.post_show_inter(4, 1L);
        LevelFail.SetActive(true);
    }
    /// <summary>
    /// Only activates the panel; the screens behind it and the Track history stay as they are.
    /// </summary>
    public void ShowComplete()
    {
        LevelComplete.SetActive(true);
    }

    public void ShowPause()
    {
        Pause.SetActive(true);
    }
    /// <summary>
    /// Returns to the main screen shown before the present one; with none recorded, to the menu.
    /// </summary>
    public void ShowBackPage()
    {
        // Each Show method's Track call sets prevpage to the page being left. For example, menu
        // then store leaves present "store" and prevpage "menu", so back reaches ShowMenu through
        // the default case.
        switch (prevpage)
        {
            case "levels": ShowLevels(); break;
            case "upgrade": ShowUpgrade(); break;
            case "settings": ShowSettings(); break;
            case "store": ShowStore(); break;
            case "coins": ShowCoinPurchases(); break;
            default: ShowMenu(); break;
        }
        // The Show method's own Track call has just set prevpage to the page left behind; clearing
        // it here makes a second back go to the menu rather than toggle between two screens.
        prevpage = string.Empty;
    }

    /// <summary>
    /// Only the last two pages are kept, so back history is one step deep.
    /// </summary>
    void Track(string page)
    {
        prevpage = present;
        present = page;
    }
}
