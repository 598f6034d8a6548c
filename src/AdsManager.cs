/*
 * Central runtime service for monetisation and player rewards: it applies in-app purchase results,
 * shows rewarded videos on ad placements, runs rate, share and promo-code dialogs, and pays out
 * more-games installs. Placement lists, product ids, messages and bonus amounts are fields
 * inherited from ReadXML and are read after Start launches LoadBaseXMLData. Pages report
 * themselves through SetStatus, which feeds ShowAds. ShowAds arms an ad-to-ad cooldown that
 * MakeRequestAdAvailable lifts later. Reward and alert callbacks depend on currentRewardType and
 * alertType being stored before the platform call. Persistent flags such as no-ads, rated, shared,
 * used promo codes and installed games live in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using System.Linq;
using GoogleMobileAds.Api;
using com.adjust.sdk;
using TalvirixEssentiaLib;
using System.Xml.Serialization;
using AdsLibrary;
using UnityEngine.Purchasing;


/// <summary>
/// Serializable entry for one store product; PurchaseSuccess matches products by their position in
/// productIds, not by this consumable flag.
/// </summary>
[Serializable]
public class ProductID
{
	public string id;
	public bool isConsumable;
}
/// <summary>
/// Kept alive across scene loads by Awake, so one object carries the ad cooldown and pending reward
/// state through the whole session.
/// </summary>
public class AdsManager :ReadXML{

	private static AdsManager _instance;

	#region Public Variables
	#endregion

	#region Private Variables

	ReachedPage currentPage;

	RewardType currentRewardType;

	AlertType alertType;

	/// <summary>
	/// Only ever set to "admob" here; once set, the both-lists branch of ShowAds no longer shows a
	/// video.
	/// </summary>
	string alternativeAdsString = string.Empty;

	/// <summary>
	/// Cooldown gate: cleared when an ad is shown and set back to true adtoAdDelay seconds later by
	/// MakeRequestAdAvailable.
	/// </summary>
	protected internal bool canRequestAd = true;

	#endregion

	#region Getters And Setters
	/// <summary>
	/// Looked up lazily with FindObjectOfType on first access; stays null if no AdsManager exists
	/// in the loaded scenes.
	/// </summary>
	public static  AdsManager Instance{ 
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<AdsManager> ();
			}
			return _instance;
		}
	}
	#endregion

	#region Unity Methods
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	void Start () {

		// Starts loading the configuration that the ad, promo, share and rate logic below reads.
		StartCoroutine (LoadBaseXMLData ());

		// The marker key is written only after a successful request, so a failed report is retried
		// on every launch until one succeeds.
		if (!PlayerPrefs.HasKey ("CountIncreasedOnInstall")) {
			StartCoroutine (IncreaseInstallCount ());
		}
	}

	#endregion 

	#region In App Purchases

	/// <summary>
	/// Matches the purchased id against productIds in order and stops at the first match. Ids 2 to
	/// 7 are cash packs of 10000, 30000, 50000, 100000, 200000 and 350000. An id that matches none
	/// still reaches tracking and logging below.
	/// </summary>
	public void PurchaseSuccess(string productId) {
		if (productId == productIds[0].id) {
			// Index 0 is the no-ads product; ShowAds checks the NoAdsRequired key that
			// PurchasedNoAds writes, not this Noads flag.
			PlayerPrefs.SetInt ("Noads", 1);
			PurchasedNoAds ();
		} else if (productId == productIds[1].id) {
			
			PlayerPrefs.SetInt ("AllVeh", 1);
			CostsManager.unlockAllVehicles ();
			DailyBonus.CanShowUnlockAllVehicles = false;
		} else if (productId == productIds[2].id) {
			CostsManager.AddCash (10000);
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (ThirdPersonController.instance)
				ThirdPersonController.instance.CashUpdate ();
			// The store display is refreshed only when the menu is also present.
			if ((MenuHandler.instance) && (StoreHandler.instance))
				StoreHandler.instance.OnStoreCashUpdate ();
		} else if (productId == productIds[3].id) {
			CostsManager.AddCash (30000);
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (ThirdPersonController.instance)
				ThirdPersonController.instance.CashUpdate ();
			if ((MenuHandler.instance) && (StoreHandler.instance))
				StoreHandler.instance.OnStoreCashUpdate ();
		} else if (productId == productIds[4].id) {
			CostsManager.AddCash (50000);
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (ThirdPersonController.instance)
				ThirdPersonController.instance.CashUpdate ();
			if ((MenuHandler.instance) && (StoreHandler.instance))
				StoreHandler.instance.OnStoreCashUpdate ();
		} else if (productId == productIds[5].id) {
			CostsManager.AddCash (100000);
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (ThirdPersonController.instance)
				ThirdPersonController.instance.CashUpdate ();
			if ((MenuHandler.instance) && (StoreHandler.instance))
				StoreHandler.instance.OnStoreCashUpdate ();
		} else if (productId == productIds[6].id) {
			CostsManager.AddCash (200000);
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (ThirdPersonController.instance)
				ThirdPersonController.instance.CashUpdate ();
			if ((MenuHandler.instance) && (StoreHandler.instance))
				StoreHandler.instance.OnStoreCashUpdate ();
		} else if (productId == productIds[7].id) {
			CostsManager.AddCash (350000);
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (ThirdPersonController.instance)
				ThirdPersonController.instance.CashUpdate ();
			if ((MenuHandler.instance) && (StoreHandler.instance))
				StoreHandler.instance.OnStoreCashUpdate ();
		} else if (productId == productIds[8].id) {
			// Index 8 unlocks all vehicles like index 1 but records a separate Offer flag.
			PlayerPrefs.SetInt ("Offer", 1);
			CostsManager.unlockAllVehicles ();
			DailyBonus.CanShowUnlockAllVehicles = false;
		} else if (productId == productIds[9].id) {
			PlayerPrefs.SetInt("BunchSix", 1);
			CostsManager.UnlockBunchVehSix();
		}

		CrashlyticsHandler.TrackPurchaseEvent(productId);
		Debug.Log ("purchased successfully : "+productId);
	}

	void PurchasedNoAds ()
	{
		PlayerPrefs.SetString ("NoAdsRequired", "success");
	}

	bool isPurchasedNoads ()
	{
		return PlayerPrefs.HasKey ("NoAdsRequired");
	}


	#endregion

	#region Increase Count
	/// <summary>
	/// Reports the install once per device; see Start for the retry behaviour.
	/// </summary>
	IEnumerator IncreaseInstallCount ()
	{	
		WWW www = new WWW ("http://caltavo.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
		yield return www;
		if (www.error == null) {
			Debug.Log ("Download count increased Successfully");
			PlayerPrefs.SetString ("CountIncreasedOnInstall", "Increased");
		} else {
			Debug.Log ("Download count couldn't be increased");
		}
	}
	#endregion

	#region Cash Manager
	public bool isGameInstalled(string packageName) {
		return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
	}

	public delegate void CoinsAdded(int total);

	/// <summary>
	/// The amount is added to the player's cash as given. A zero or negative amount is stored but shows no
	/// toast.
	/// </summary>
	public void AddCoins(int addCoins, bool showToast = false) {
		CostsManager.AddCash(addCoins);
		if (showToast && addCoins>0) {
			ShowToast(addCoins+" Coins added successfully");
		}
	}
	#endregion

	#region Alert Methods
	/// <summary>
	/// Remembers which alert is open so AlertCallback knows what a "yes" answer means; a null or
	/// empty second button name is passed on as empty.
	/// </summary>
	public void ShowAlertDialog (string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert=AlertType.None)
	{
		alertType = currentAlert;
		if (string.IsNullOrEmpty (noButtonName))
			noButtonName = string.Empty;
		CaltaVoLibHandler.Instance.ShowAlert (Application.productName, msg, yesButtonName, noButtonName, false);
	}

	/// <summary>
	/// Shows the dialog with a text field; alertType is left as it was.
	/// </summary>
	public void ShowDialogWithEdittext(string msg,string yesButtonName,string noButtonName){
		CaltaVoLibHandler.Instance.ShowAlert (Application.productName, msg, yesButtonName, noButtonName, true);
	}

	public void ShowPromoPopup() {
		// The price text is read from PlayerPrefs under the third product's id, falling back to
		// "Buy".
		ShowDialogWithEdittext ("Enter Promocode To Get " + promoCoins + " Free, Worth " + PlayerPrefs.GetString (Instance.productIds [2].id, "Buy"), "Ok", "Cancel");
	}

	void PromoCallback(string enteredCode) {
		Debug.Log ("Promocode entered is :: " + enteredCode );
		// Comparison ignores case, and an empty configured code rejects every entry.
		if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.ToLower().Equals(promoSuccessCode.ToLower())) {
			// Used codes are stored as one string with a "_" before each. For example, redeeming
			// "ABC" stores "_ABC", and a later "abc" entry finds it and gets the one-time message.
			if (!PlayerPrefs.GetString ("PromoSuccessCodes", string.Empty).Contains ("_" + promoSuccessCode)) {
				PlayerPrefs.SetString ("PromoSuccessCodes", PlayerPrefs.GetString ("PromoSuccessCodes") + "_" + promoSuccessCode);
				PromoSuccess ();
				ShowToast ("Promo code applied successfully");
			} else {
				ShowToast ("Promo code is valid for one time");
			}
		} else {
			ShowToast ("Invalid code entered");
		}
	}

	void PromoSuccess() {

		CostsManager.AddCash(promoCoins);
		if (MenuHandler.instance)
			MenuHandler.instance.MenuHandlerCashUpdate ();
	}

	void AlertCallback (string input)
	{
		Debug.Log ("Alert dialog call back :: "+input);
		// Only the exact lowercase "yes" triggers an action, chosen by the alertType stored in
		// ShowAlertDialog.
		if (input.Equals ("yes")) {
			switch (alertType) {
			case AlertType.Rate:
				RateGame ();
				break;
			case AlertType.Quit:
				Application.Quit ();
				break;
			case AlertType.Share:
				FacebookHandler.Instance.Share();
				break;
			default:
				break;
			}
		} else if (input.Equals ("no")) {
		}
	}

	#endregion

	#region Share Methods
	public void ShowShareDialog ()
	{
		ShowAlertDialog (shareMessage, "Share", "Cancel", AlertType.Share);
	}

	/// <summary>
	/// Offers sharing only when the level is one of shareLevels.
	/// </summary>
	public void ShowShareDialog (int currentLevel)
	{
		if (shareLevels.Contains (currentLevel)) {
			ShowAlertDialog (shareMessage, "Share", "Cancel", AlertType.Share);
		}
	}

	/// <summary>
	/// Pays shareBonus only on the first share, without a toast; the SharedAlready key blocks later
	/// payouts.
	/// </summary>
	public void ShareCallback ()
	{
		if (!IsShared) {
			AddCoins (shareBonus);
			PlayerPrefs.SetString("SharedAlready","Done");
		}
	}

	public bool IsShared {
		get{ return PlayerPrefs.HasKey ("SharedAlready");}
	}
	#endregion

	#region Rate Methods
	public void ShowRateDialog ()
	{
		if(!IsRated){
			ShowAlertDialog (rateMessage, "Ok", "Cancel", AlertType.Rate);
		}
	}

	public void ShowRateDialog (int currentLevel)
	{
		// Asks only at configured levels and only until the player has rated once.
		if ((rateLevels.Contains (currentLevel)) && !IsRated) {
			ShowAlertDialog (rateMessage, "Ok", "Cancel", AlertType.Rate);
		}
	}

	public void RateGame ()
	{
		// Opens the store page on every call, but rateBonus is paid with a toast only the first
		// time.
		Application.OpenURL ("market://details?id=" + Application.identifier);
		if (!IsRated) {
			AddCoins (rateBonus, true);
			PlayerPrefs.SetString("RatedAlready","Done");
		}
	}

	public bool IsRated{
		get{ return PlayerPrefs.HasKey ("RatedAlready");}
	}
	#endregion

	#region Toast Methods
	public void ShowToast(string msg)
	{
		CaltaVoLibHandler.Instance.ShowToast(msg);
	}
	#endregion

	#region More Games
	/// <summary>
	/// Pays for the advertised game only once it is actually installed. Installed packages are kept
	/// joined by "#", so "a.b" then "c.d" becomes "a.b#c.d". The current package and texture are
	/// cleared before the details are saved.
	/// </summary>
	public void HandleMoreGamesDownload() {
		if (isGameInstalled (currentPackageMoreGame)) {
			if (!PlayerPrefs.HasKey (DOWNLOADED_GAMES)) {
				PlayerPrefs.SetString (DOWNLOADED_GAMES, currentPackageMoreGame);
			} else {
				PlayerPrefs.SetString (DOWNLOADED_GAMES, PlayerPrefs.GetString (DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
			}
			AddCoins (moreGamesPopupBundleIdsValues [currentPackageMoreGame]);
			// A zero value still goes through AddCoins but shows no thank-you toast.
			if (moreGamesPopupBundleIdsValues [currentPackageMoreGame] > 0)
				ShowToast ("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues [currentPackageMoreGame] + " coins"); 
			MoreGamesPopupHandler.Instance.MoreGameButton.SetActive (false);
			currentPackageMoreGame = string.Empty;
			moreGamesPopupTexture = null;
			StartCoroutine (SaveMoreGameDetails ());
		}
	}


	#endregion

	#region Rewarded Video Methods

	public void ShowRewardedVideo(RewardType type)
	{
		// Stored before the video request because VideoRewardSuccess, which the passed lambda
		// calls, decides the reward from this field.
		currentRewardType = type;
		CcClass.post_show_video (() => {
			VideoRewardSuccess();
		}, 1L);
	}


	private void AdmobVideoHandler (bool loaded)
	{
	}

	#endregion

	#region In App Purchase Callbacks

	/// <summary>
	/// Each reward type pays differently: Coins adds 500, Unlock lowers the remaining video count
	/// of the listed vehicle, and DoubleReward updates whichever result screen is open.
	/// RewardType.None, used by ShowAds, falls to default and grants nothing.
	/// </summary>
	public void VideoRewardSuccess() {
		Debug.Log ("VideoRewardSuccess here");
		switch (currentRewardType) {
		case RewardType.Coins:
			CostsManager.AddCash (500);
			CaltaVoLibHandler.Instance.ShowToast ("500 Cash Added Successfully");
			if (MenuHandler.instance)
				MenuHandler.instance.MenuHandlerCashUpdate ();
			if (tryAgainHandler.instance)
				tryAgainHandler.instance.UpdateLFCash();
			if (LevelCompleteHandler.instance)
				LevelCompleteHandler.instance.UpdateLCTotalCash ();
			break;
		case RewardType.Unlock:
			
			// A vehicle name not in this list gets no count change.
			if (ThirdPersonController.VideoVehicleName == "BathTub")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "DashingCar")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "GoKarting")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "GrillBody")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "JCB")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "KidKart")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "MarketTrolly")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "MonsterSkateBoard")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "OfficeChair")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "RodeBody")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "RoundChair")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "ShopTrolly")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "SkateBoard")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "Sofa")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "Stretcher")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "Toilet")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "TrashBoxLarge")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "TrashCart")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "WoodenBody")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			if (ThirdPersonController.VideoVehicleName == "Train")
				CostsManager.DecVideoCount (ThirdPersonController.VideoVehicleName);
			break;
		case RewardType.DoubleReward:
			// The try-again screen adds a flat 100; the level-complete screen computes its own
			// amount in DoubleRewardCal.
			if (tryAgainHandler.instance){
				CostsManager.AddCash (100);
				CaltaVoLibHandler.Instance.ShowToast ("Reward Cash Added Succesfully");
				tryAgainHandler.instance.UpdateLFCash();
				tryAgainHandler.instance.DoubleRewardInterOff();
			}
			if(LevelCompleteHandler.instance){
				LevelCompleteHandler.instance.DoubleRewardCal ();
				CaltaVoLibHandler.Instance.ShowToast ("Reward Cash Added Succesfully");
				LevelCompleteHandler.instance.UpdateLCTotalCash();
				LevelCompleteHandler.instance.DoubleRewardInterOff ();
			}
			break;
		default:
			break;
		}
		// Reset so a repeated callback without a new ShowRewardedVideo grants nothing more.
		currentRewardType = RewardType.None;
	}


	#endregion

	#region Ads Handling
	public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0) {
		StartCoroutine (SetStatus (page, delay, levelNum));
	}

	/// <summary>
	/// Waits the given seconds, then runs the immediate overload with the same page and level.
	/// </summary>
	IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0) {
		yield return new WaitForSeconds (delay);
		SetStatus (page, levelNum);
	}

	public void SetStatus(ReachedPage page, int levelNum = 0) {
		// The first Menu visit triggers one sign-in attempt; the marker key stops it from
		// repeating.
		if (page == ReachedPage.Menu && !PlayerPrefs.HasKey ("GameOpenedForFirstTime")) {
			PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
			PlayerPrefs.SetString ("GameOpenedForFirstTime", "PlayedAlready");
		}
		currentPage = page;
		// The page's enum value is the placement number checked against the placement lists.
		ShowAds ((int)page);
		if (canRequestAd)
			RequestAd ();
		CrashlyticsHandler.TrackEvent (page, levelNum);
	}

	public void ShowMoreGames(){
		// A value containing "com." is treated as a single package and opens its details page;
		// anything else opens a publisher search.
		if (moreGamesPackage.Contains ("com.")) {
			Application.OpenURL("market://details?id=" + moreGamesPackage);
		}
		else {
			Application.OpenURL("market://search?q=pub:" + moreGamesPackage);
		}
	}

	/// <summary>
	/// Started by ShowAds each time an ad is shown. For example, with adtoAdDelay 30, a page
	/// reached 10 seconds after an ad shows nothing, and one reached after 30 seconds can show
	/// again.
	/// </summary>
	public IEnumerator MakeRequestAdAvailable() {
		yield return new WaitForSeconds (adtoAdDelay);
		canRequestAd = true;
		RequestAd ();
	}

	void ShowAds(int num) {
		// No ads at all once the no-ads purchase has been recorded.
		if (isPurchasedNoads())
			return;
		
		// A placement in both lists shows a video only while alternativeAdsString is not "admob"
		// and the cooldown is open. A placement only in the admob list shows nothing.
		if (admobPlacementsInfo.Contains (num.ToString ()) && otherAdsPlacementsInfo.Contains (num.ToString ())) {
			if (alternativeAdsString != "admob" && canRequestAd) {
				canRequestAd = false;
				alternativeAdsString = "admob";
				StartCoroutine (MakeRequestAdAvailable ());
				ShowRewardedVideo (RewardType.None);
			}
		} else if (admobPlacementsInfo.Contains (num.ToString ())) {
		} else if (otherAdsPlacementsInfo.Contains (num.ToString ())) {
			// Placement only in the other list: shows a rewardless video when the cooldown allows
			// and starts a new cooldown.
			if (canRequestAd) {
				canRequestAd = false;
				StartCoroutine (MakeRequestAdAvailable ());
				ShowRewardedVideo (RewardType.None);
			}
		}
	}

	void RequestAd() {

	}

	#endregion

	void OnApplicationPause(bool isPaused)
	{
		// Runs on resume, so a return from installing an advertised game is checked once; the flag
		// is cleared either way.
		if (!isPaused)
		{
			if (MoreGamesPopupHandler.isInstallingMoreGames) {
				if (MoreGamesPopupHandler.Instance != null) {
					HandleMoreGamesDownload ();
				}
			}
			MoreGamesPopupHandler.isInstallingMoreGames = false;
		}
	}
}
