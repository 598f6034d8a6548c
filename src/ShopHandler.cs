/*
 * Runs the in-app purchase shop panel. On enable it hides the menu's language popup and animates
 * its widgets. It fills three price labels from strings saved in PlayerPrefs under each product
 * id, and disables the buttons for items the player already owns. Each buy button passes a product
 * index to Purchaser.BuyProductID. On disable the popup returns and the menu refreshes its cash
 * display.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopHandler : MonoBehaviour
{
	public GameObject[] anims;
	/// <summary>
	/// T[0], T[1] and T[2] show product indices 0, 1 and 9, which NoAdsClick, UnlockAllVehClick and
	/// BunchOfSix buy.
	/// </summary>
	public Text[] T;
	public GameObject NoadsButton;
	public GameObject BunchOfSixButton;
	public GameObject AllVehiclesButton;
	private void OnEnable()
	{
		MenuHandler.instance.LanguagePopUp.SetActive(false);		
		float delay = 0;
		
		for (int i = 0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i],
				iTween.Hash("scale", Vector3.zero, "time", .5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
			delay = delay + .15f;
		}

		// With no string saved under the product id, the label reads "BUY".
		T[0].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id, "BUY");
		T[1].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id, "BUY");
		T[2].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[9].id, "BUY");
		if (PlayerPrefs.GetInt("Noads") == 1)
		{
			NoadsButton.GetComponent<Button>().interactable = false;
		}
		else
		{
			NoadsButton.GetComponent<Button>().interactable = true;
		}

		// Owning all vehicles or the "Offer" flag disables both vehicle buttons, while "BunchSix"
		// disables only its own button.
		if (PlayerPrefs.GetInt("AllVeh")==1 || PlayerPrefs.GetInt("Offer") == 1)
		{
			AllVehiclesButton.GetComponent<Button>().interactable = false;	
		}
		else
		{
			AllVehiclesButton.GetComponent<Button>().interactable = true;
		}

		if (PlayerPrefs.GetInt("BunchSix")==1 || PlayerPrefs.GetInt("Offer") == 1  || PlayerPrefs.GetInt("AllVeh")==1)
		{
			BunchOfSixButton.GetComponent<Button>().interactable = false;	
		}
		else
		{
			BunchOfSixButton.GetComponent<Button>().interactable = true; 	
		}
	
				
		
	}

	private void OnDisable()
	{
		if (MenuHandler.instance)
		{
			MenuHandler.instance.LanguagePopUp.SetActive(true);	
		
			// Called after the shop closes so the menu's cash shows any change made while the shop
			// was open.
			MenuHandler.instance.MenuHandlerCashUpdate();
		}
	}

	public void NoAdsClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(0);
	}

	public void UnlockAllVehClick()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(1);
	}

	public void BunchOfSix()
	{
		if (Audio.instance)
		{
			Audio.instance.OnButtonClick(Audio.instance.ButtonClip);
		}
		Purchaser.Instance.BuyProductID(9);
	}
	
	
	public void ShopBack()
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
}
