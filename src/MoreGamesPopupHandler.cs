using UnityEngine;

public class MoreGamesPopupHandler : MonoBehaviour
{
    public static MoreGamesPopupHandler Instance;
    /// <summary>
    /// Set when the player leaves for the store; AdsManager checks the install on the next resume.
    /// </summary>
    public static bool isInstallingMoreGames;
    public GameObject MoreGameButton;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        MoreGameButton.SetActive(AdsManager.Instance.currentPackageMoreGame != string.Empty);
    }

    public void OnInstallClick()
    {
        if (Audio.instance)
        {
            Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
        }
        isInstallingMoreGames = true;
        Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
    }
}
