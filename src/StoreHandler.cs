/*
 * Drives the cash store panel. Six coin packs are bought through Purchaser.BuyProductID with
 * product indices 2 to 7. Their labels show strings saved in PlayerPrefs under AdsManager's
 * product ids, or "BUY" when none is saved. On enable, when a MenuHandler exists, the panel hides
 * the language popup and shows the current cash total, then scales its widgets in one after
 * another. The static instance lets OnStoreCashUpdate be called from outside, and the free-cash
 * button requests a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreHandler : MonoBehaviour
{
	public GameObject[] anims;
	public Text Mini,Maga,Saver,Pro,Ultra,Mega, TotalText;
	/// <summary>
	/// Set in Start, which runs after the first OnEnable, so it is still null while the panel first
	/// enables.
	/// </summary>
	public static StoreHandler instance;
	// Use this for initialization
	void Start ()
	{
		instance = this;
	}

	public void OnStoreCashUpdate()
	{
		TotalText.text = CostsManager.GetAvaliableCash().ToString();
	}
	
	
	private void OnEnable()
	{
		// Outside a scene with MenuHandler, TotalText keeps whatever it showed before.
		if (MenuHandler.instance)
		{
			MenuHandler.instance.LanguagePopUp.SetActive(false);
			OnStoreCashUpdate();
		}

		
		float delay = 0;

		for (int i = 0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i],
				iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
			delay = delay + .15f;

		}

		// Label order Mini to Mega matches the click handlers, which buy indices 2 to 7 in the
		// same order.
		Mini.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id, "BUY");
		Maga.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[3].id, "BUY");
		Saver.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[4].id, "BUY");
		Pro.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[5].id, "BUY");
		Ultra.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[6].id, "BUY");
		Mega.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[7].id, "BUY");
	}

	private void OnDisable()
	{
		if (MenuHandler.instance)
		{
			MenuHandler.instance.LanguagePopUp.SetActive(true);
		}
	}

	public void OnMiniClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(2);
	}
	public void OnMagaClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(3);
	}
	public void OnSaverClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(4);
	}
	public void OnProclick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(5);
	}
	public void OnUltra()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(6);
	}
	public void OnMegaClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(7);
	}
	public void StoreBack()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		gameObject.SetActive(false);
	}

	public void OnMoreGamesClick()
	{
		AdsManager.Instance.ShowMoreGames();		
	}

	public void OnFreCashClick()
	{
		// Only requests a rewarded video of type Coins from AdsManager; no cash is added here.
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);	
	}
}
