/*
 * Drives the settings panel. On enable it hides the menu's language popup, scales its child
 * widgets in one after another, shows the volume icon that matches the "Audio" preference, and
 * shows or hides the promo button from AdsManager.PromoEnable. On disable it brings the language
 * popup back. The two volume handlers store 0 for muted and 1 for sound on, and set
 * AudioListener.volume to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsHandler : MonoBehaviour
{
	public GameObject[] anims;
	public GameObject VolumeOn,VolumeOff,PromoButton;
	public GameObject CreditsBg;
	
	private void OnEnable()
	{
		// Unlike OnDisable, this has no null check, so MenuHandler.instance must exist whenever
		// the panel is enabled.
		MenuHandler.instance.LanguagePopUp.SetActive(false);
		float delay = 0;

		for (int i = 0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i],
				iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
			// Each widget starts 0.15 s after the previous one, so the third begins at 0.3 s and
			// each grows from zero over 0.5 s.
			delay = delay + .15f;

		}

		// An "Audio" value other than 0 or 1 leaves both icons as they were.
		if (PlayerPrefs.GetInt("Audio") == 0)
		{
			VolumeOff.SetActive(true);
			VolumeOn.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Audio") == 1)
		{
			VolumeOff.SetActive(false);
			VolumeOn.SetActive(true);		
		}
		PromoCheck();

	}

	public void OnCreditsClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		CreditsBg.SetActive(true);

	}
	private void OnDisable()
	{
		if (MenuHandler.instance)
		{
			MenuHandler.instance.LanguagePopUp.SetActive(true);
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	private void PromoCheck()
	{
		// A PromoEnable value other than 0 or 1 leaves the button image unchanged.
		switch (AdsManager.Instance.PromoEnable)
		{
			case 0:
				PromoButton.GetComponent<Image>().enabled = false;
				break;
			case 1:
				PromoButton.GetComponent<Image>().enabled = true;
				break;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void HomeClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		gameObject.SetActive(false);
	}
	public void MoreGamesClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		AdsManager.Instance.ShowMoreGames();
	}
	/// <summary>
	/// Runs when the sound-on icon is pressed, so it mutes the game.
	/// </summary>
	public void OnVolumeOnClick()
	{
		VolumeOff.SetActive(true);
		VolumeOn.SetActive(false);
		PlayerPrefs.SetInt("Audio",0);
		Debug.LogError(PlayerPrefs.GetInt("Audio"));
		AudioListener.volume = 0;
	}
	public void OnMuteButtonClick()
	{
		VolumeOn.SetActive(true);
		VolumeOff.SetActive(false);

		PlayerPrefs.SetInt("Audio", 1);
		Debug.LogError(PlayerPrefs.GetInt("Audio"));
		AudioListener.volume = 1;
	}

	public void OnPromoCodeClick()
	{
	   AdsManager.Instance.ShowPromoPopup();		
	}
}
