/*
 * Loads the game's store, promo, share, rate, more-games and ad settings from AdsConfig.xml in
 * StreamingAssets into public fields, then chooses which more-games package to offer.
 * LoadBaseXMLData reads every section synchronously before its single yield, then starts
 * SaveMoreGameDetails. That coroutine checks the MoreGames packages against the '#'-separated list
 * saved under DownloadedGames and against the native plugin's install check.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

public class ReadXML : MonoBehaviour
{
	protected const string DOWNLOADED_GAMES = "DownloadedGames";

	/// <summary>
	/// Ten products, in the order PurchaseSuccess pays them.
	/// </summary>
	public ProductID[] productIds;
	public bool isDiscountOn;
	public string discountDescription;
	public int PromoEnable;
	public int promoCoins;
	public string promoSuccessCode;
	public string shareMessage;
	public string rateMessage;
	public int shareBonus;
	public int rateBonus;
	public List<int> shareLevels = new List<int>();
	public List<int> rateLevels = new List<int>();
	public string moreGamesPackage;
	public string currentPackageMoreGame = string.Empty;
	public Texture moreGamesPopupTexture;
	public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
	public List<string> admobPlacementsInfo = new List<string>();
	public List<string> otherAdsPlacementsInfo = new List<string>();
	public float adtoAdDelay;
	public float levelFailAdDelay;
	public float nextButtonDelay;

	/// <summary>
	/// Reads the config shipped in StreamingAssets at once, then picks the first more-games package.
	/// </summary>
	protected IEnumerator LoadBaseXMLData()
	{
		XElement config = XDocument.Load(Path.Combine(Application.streamingAssetsPath, "AdsConfig.xml")).Root;

		// A missing section makes the next access throw NullReferenceException, and a missing
		// bool, int or float attribute throws from its cast; only string attributes come back as
		// null.
		productIds = config.Element("Products").Elements("Product")
			.Select(p => new ProductID { id = (string)p.Attribute("id"), isConsumable = (bool)p.Attribute("consumable") }).ToArray();

		XElement discount = config.Element("Discount");
		isDiscountOn = (bool)discount.Attribute("on");
		discountDescription = discount.Value;

		XElement promo = config.Element("Promo");
		PromoEnable = (int)promo.Attribute("enable");
		promoCoins = (int)promo.Attribute("coins");
		promoSuccessCode = (string)promo.Attribute("code");

		XElement share = config.Element("Share");
		shareMessage = share.Value;
		shareBonus = (int)share.Attribute("bonus");
		// For levels="3, 7,,12" Numbers gives "3", "7", "12": empty entries are dropped and spaces
		// trimmed before int.Parse. A missing attribute throws inside Numbers, and a non-number
		// throws FormatException.
		shareLevels = Numbers((string)share.Attribute("levels")).Select(int.Parse).ToList();

		XElement rate = config.Element("Rate");
		rateMessage = rate.Value;
		rateBonus = (int)rate.Attribute("bonus");
		rateLevels = Numbers((string)rate.Attribute("levels")).Select(int.Parse).ToList();

		XElement moreGames = config.Element("MoreGames");
		moreGamesPackage = (string)moreGames.Attribute("package");
		// Maps each Game's package to its coin value; ToDictionary throws ArgumentException when
		// two Game elements share a package.
		moreGamesPopupBundleIdsValues = moreGames.Elements("Game").ToDictionary(g => (string)g.Attribute("package"), g => (int)g.Attribute("coins"));

		XElement ads = config.Element("Ads");
		admobPlacementsInfo = Numbers((string)ads.Attribute("admob"));
		otherAdsPlacementsInfo = Numbers((string)ads.Attribute("other"));
		// XAttribute's float cast parses through XmlConvert, so "1.5" reads the same whatever the
		// device's culture.
		adtoAdDelay = (float)ads.Attribute("adToAdDelay");
		levelFailAdDelay = (float)ads.Attribute("levelFailAdDelay");
		nextButtonDelay = (float)ads.Attribute("nextButtonDelay");

		// Started only after moreGamesPopupBundleIdsValues is filled. Because SaveMoreGameDetails
		// does all its work before its first yield, currentPackageMoreGame is already set when
		// this call returns.
		StartCoroutine(SaveMoreGameDetails());
		yield break;
	}

	static List<string> Numbers(string list)
	{
		return list.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
	}

	/// <summary>
	/// The next listed package that is neither paid for already nor installed becomes the one the
	/// more-games popup offers; none left leaves it empty.
	/// </summary>
	protected IEnumerator SaveMoreGameDetails()
	{
		string[] downloaded = PlayerPrefs.GetString(DOWNLOADED_GAMES).Split('#');
		// FirstOrDefault stops at the first package passing both tests, so later packages are not
		// asked about; ?? turns "none left" into string.Empty, which hides MoreGamesPopupHandler's
		// button.
		currentPackageMoreGame = moreGamesPopupBundleIdsValues.Keys
			.FirstOrDefault(p => !downloaded.Contains(p) && !CaltaVoLibHandler.Instance.IsGameInstalled(p)) ?? string.Empty;
		yield break;
	}
}
