/*
 * Boots the menu scene through GameTest and drives it with tap, wait, pause, resume, install and
 * offline commands, then checks saved prefs, cash, label texts, active objects and the lines
 * scripts log. Outside services are observed only through the log: ads, purchases, dialogs,
 * toasts, opened URLs and sign-in each appear as a logged line, so most checks look for an exact
 * message. Purchases end in PaymentDeclined unless UnityPurchasing.answerPaid is set. Several
 * tests go to the vehicle yard and tap Player OnHomeClick to reload the menu, which is how
 * persistence across scene loads is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SoundIsSavedOnAtFirstRunAndOnePersistentAudioPlaysOnlyWhileOn()
    {
        Boot();
        Audio audio = Audio.instance;
        // The first run saves Audio = 1, so sound starts on and the menu clip plays.
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Same(audio.Menu, audio.MenuGamePlay.clip);
        Assert.True(audio.MenuGamePlay.isPlaying);
        ToYard();
        Do("tap Player OnHomeClick");
        // Assert.True on a Unity object is false once it is destroyed, so these two checks prove
        // the same Audio survived the yard load and the return to the menu.
        Assert.Same(audio, Audio.instance);
        Assert.True(audio);

        Do("tap UIManager ShowSettings", "tap Settings OnVolumeOnClick");
        Assert.Equal(0f, AudioListener.volume);
        // Both clips are cleared first so the next checks can tell whether the calls assign
        // anything while the volume is off.
        audio.Conversation.clip = audio.MenuPlayerExpressions.clip = null;
        audio.ConversationPlay(2);
        audio.Expression(1);
        Assert.True(audio.Conversation.clip == null && audio.MenuPlayerExpressions.clip == null);
        // After OnMuteButtonClick the same two calls set conversation clip 2 and play both
        // sources.
        Do("tap Settings OnMuteButtonClick");
        audio.ConversationPlay(2);
        audio.Expression(1);
        Assert.Same(audio.ConvoClips[2], audio.Conversation.clip);
        Assert.True(audio.Conversation.isPlaying && audio.MenuPlayerExpressions.isPlaying);
    }

    [Fact]
    public void MutedSettingSilencesTheNextStartAndASecondAudioRemovesItself()
    {
        PlayerPrefs.SetInt("Audio", 0);
        Boot();
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Audio.instance.MenuGamePlay.isPlaying);
        // A second Audio must remove itself within 0.1 s while Audio.instance keeps the first one.
        Audio second = new GameObject("Audio").AddComponent<Audio>();
        Do("wait 0.1");
        Assert.False(second);
        Assert.True(Audio.instance);
    }

    [Fact]
    public void ChosenLanguageRefreshesEveryObserverAndIsKept()
    {
        Boot();
        Assert.Equal(" Let's Go\n Play Now", TextOf("PlayText"));
        // Index 1 selects the Spanish texts and sprites; the label, title, logo and banner all
        // update at once and the index is saved.
        Do("tap LanguageDropdown value 1");
        Assert.Equal(" Vamos A\n Jugar Ya", TextOf("PlayText"));
        Assert.Equal("Conducción Acrobática", TextOf("TitleText"));
        Assert.Equal("LogoSpanish", Obj("LogoImage").GetComponent<Image>().sprite.name);
        Assert.Equal("BannerSpanish", Obj("BannerSprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageIndex"));
        ToYard();
        // After the menu reloads, the saved index is applied again and the dropdown shows it.
        Do("tap Player OnHomeClick");
        Assert.Equal("Conducción Acrobática", TextOf("TitleText"));
        Assert.Equal(1, Obj("LanguageDropdown").GetComponent<Dropdown>().value);
    }

    [Fact]
    public void FirstMenuVisitSignsInAndPagesShowAdsFromTheirPlacementList()
    {
        Boot();
        // Assert.Single means sign-in is logged once; the same check after returning home proves a
        // later menu visit does not sign in again.
        Assert.Single(Log, "Play services: sign in");
        Assert.Contains("Analytics: page Menu level 0", Log);
        Assert.DoesNotContain("Ad: rewarded video played", Log);
        // The in-game page plays a rewarded video within a second of arriving, which the menu page
        // did not.
        Drive("WheelChair");
        Do("wait 1");
        Assert.Contains("Ad: rewarded video played", Log);
        Assert.Contains("Analytics: page InGame level " + ThirdPersonController.LevelNum, Log);
        Do("tap Player OnHomeClick");
        Assert.Single(Log, "Play services: sign in");
    }

    [Fact]
    public void AdsWaitOutTheirCooldownAndStopAfterNoAds()
    {
        Boot();
        AdsManager ads = AdsManager.Instance;
        ads.admobPlacementsInfo.Add("2");
        ads.SetStatus(ReachedPage.InGame);
        Assert.Single(Log, "Ad: rewarded video played");
        // Within the cooldown a LevelFail status plays nothing; after 30 s of game time the same
        // call plays a second video.
        ads.SetStatus(ReachedPage.LevelFail);
        Assert.Single(Log, "Ad: rewarded video played");
        Do("wait 30");
        ads.SetStatus(ReachedPage.LevelFail);
        Assert.Equal(2, Log.Count(l => l == "Ad: rewarded video played"));

        // Product 0 is the no-ads product (see the index order below); once it is bought, even a
        // call after the cooldown plays no video.
        UnityPurchasing.answerPaid = true;
        Purchaser.Instance.BuyProductID(0);
        Do("wait 30");
        ads.SetStatus(ReachedPage.LevelFail);
        Assert.Equal(2, Log.Count(l => l == "Ad: rewarded video played"));
    }

    [Fact]
    public void FailedInstallCountIsTriedAgainAtTheNextStart()
    {
        for (int start = 0; start < 2; start++)
        {
            // PlayerPrefs.DeleteAll is not called between passes, so the second start runs with
            // what the first saved; since the key is still absent, the count is attempted again.
            Log.Clear();
            EngineHost.Reset();
            Boot();
            var deadline = System.DateTime.Now.AddSeconds(15);
            // Polls every 50 ms of wall-clock time, advancing the game 0.1 s each pass, and gives
            // up after 15 s; a timeout then shows as the missing message below.
            while (!Log.Contains("Download count couldn't be increased") && System.DateTime.Now < deadline)
            {
                System.Threading.Thread.Sleep(50);
                Do("wait 0.1");
            }
            Assert.Contains("Download count couldn't be increased", Log);
            Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));
        }
    }

    [Fact]
    public void FreeCashVideoAddsFiveHundredAndUpdatesTheLabels()
    {
        Boot();
        Do("tap UIManager ShowStore", "tap Store OnFreCashClick");
        Assert.Equal(500, Cash);
        Assert.Equal("500", TextOf("CashText"));
        Assert.Contains("Toast: 500 Cash Added Successfully", Log);
        // A second direct call to the reward callback pays nothing more.
        AdsManager.Instance.VideoRewardSuccess();
        Assert.Equal(500, Cash);
    }

    [Fact]
    public void EveryBuyButtonReachesTheBillingServiceAndUnpaidGrantsNothing()
    {
        Boot();
        // Each tap requests one product; with answerPaid false every request is declined.
        Do("tap Shop SetActive true", "tap Shop NoAdsClick", "tap Shop UnlockAllVehClick", "tap Shop BunchOfSix",
            "tap UIManager ShowStore", "tap Store OnMiniClick", "tap Store OnMagaClick", "tap Store OnSaverClick",
            "tap Store OnProclick", "tap Store OnUltra", "tap Store OnMegaClick");
        // The indexes follow the tap order: no ads 0, unlock all 1, bunch of six 9, then the six
        // store packs 2 to 7.
        foreach (int i in new[] { 0, 1, 9, 2, 3, 4, 5, 6, 7 })
            Assert.Contains("Purchase of " + AdsManager.Instance.productIds[i].id + " failed: PaymentDeclined", Log);
        Assert.Equal(0, Cash);
        // Declined purchases grant no cash, no no-ads flag and no vehicle.
        Assert.False(PlayerPrefs.HasKey("NoAdsRequired") || CostsManager.IsVUnLocked("DustBin"));
    }

    [Fact]
    public void PaidPurchasesGrantTheirProduct()
    {
        Boot();
        UnityPurchasing.answerPaid = true;
        Do("tap UIManager ShowStore", "tap Store OnMiniClick", "tap Store OnMegaClick");
        // Mini and Mega together give 360000, shown by both the store total and the cash label.
        Assert.Equal(360000, Cash);
        Assert.Equal("360000", TextOf("StoreTotal"));
        Assert.Equal("360000", TextOf("CashText"));
        Do("tap Shop SetActive true", "tap Shop BunchOfSix");
        // The bunch of six unlocks its own vehicles, such as KidKart, but not DustBin.
        Assert.True(CostsManager.IsVUnLocked("KidKart") && !CostsManager.IsVUnLocked("DustBin"));
        Do("tap Shop NoAdsClick", "tap Shop UnlockAllVehClick");
        Assert.True(PlayerPrefs.HasKey("NoAdsRequired") && CostsManager.IsVUnLocked("Train"));
        Assert.False(DailyBonus.CanShowUnlockAllVehicles);
        // Product 8 is the weekend offer bought in YardTests; buying it saves Offer = 1.
        Purchaser.Instance.BuyProductID(8);
        Assert.Equal(1, PlayerPrefs.GetInt("Offer"));
    }

    [Fact]
    public void RateDialogOnListedLevelsPaysItsBonusOnce()
    {
        Boot();
        // Level 1 is not on the rate list, so no dialog opens; level 2 is.
        Do("tap AdsManager ShowRateDialog 1");
        Assert.DoesNotContain(Log, l => l.StartsWith("Dialog:"));
        Do("tap AdsManager ShowRateDialog 2", "tap AdsManager AlertCallback no");
        Assert.Contains(Log, l => l.StartsWith("Dialog: Stunt Driving: Enjoying the ride?"));
        Assert.Equal(0, Cash);
        // Yes opens the store page and pays 1000; afterwards the level 2 dialog no longer opens
        // and RateGame pays no second bonus.
        Do("tap AdsManager ShowRateDialog 2", "tap AdsManager AlertCallback yes");
        Assert.Contains("OpenURL: market://details?id=com.example.stuntdriving", Log);
        Assert.Equal(1000, Cash);
        Log.Clear();
        Do("tap AdsManager ShowRateDialog 2", "tap AdsManager RateGame");
        Assert.DoesNotContain(Log, l => l.StartsWith("Dialog:"));
        Assert.Equal(1000, Cash);
    }

    [Fact]
    public void ShareDialogSharesAndPaysItsBonusOnce()
    {
        Boot();
        // Level 2 shows no share dialog, level 3 does; answering yes shares and pays 500.
        Do("tap AdsManager ShowShareDialog 2");
        Assert.DoesNotContain(Log, l => l.StartsWith("Dialog:"));
        Do("tap AdsManager ShowShareDialog 3", "tap AdsManager AlertCallback yes");
        Assert.Contains("Facebook: shared", Log);
        Assert.Equal(500, Cash);
        // With no level argument the dialog still opens and shares again, but the bonus is not
        // paid twice.
        Do("tap AdsManager ShowShareDialog", "tap AdsManager AlertCallback yes");
        Assert.Equal(2, Log.Count(l => l == "Facebook: shared"));
        Assert.Equal(500, Cash);
    }

    [Fact]
    public void PromoCodePaysOnceAndRefusesUsedAndWrongCodes()
    {
        Boot();
        Do("tap UIManager ShowSettings", "tap Settings OnPromoCodeClick");
        Assert.Contains(Log, l => l.StartsWith("Dialog:") && l.Contains("Enter Promocode To Get 5000 Free, Worth $0.99") && l.EndsWith("with a text field"));
        Do("tap AdsManager PromoCallback nothing");
        Assert.Contains("Toast: Invalid code entered", Log);
        // The first valid code pays 5000 and refreshes the label; the same code in upper case gets
        // the one-time message rather than the invalid one, so codes match regardless of case.
        Do("tap AdsManager PromoCallback drive5000");
        Assert.Equal(5000, Cash);
        Assert.Equal("5000", TextOf("CashText"));
        Do("tap AdsManager PromoCallback DRIVE5000");
        Assert.Contains("Toast: Promo code is valid for one time", Log);
        Assert.Equal(5000, Cash);
    }

    [Fact]
    public void InstalledMoreGamePaysOnceOnResumeAndTheNextIsOffered()
    {
        Boot();
        Do("tap Settings MoreGamesClick");
        Assert.Contains("OpenURL: market://search?q=pub:Example Studio", Log);
        // Leaving and resuming without installing pays nothing and keeps the button shown.
        Do("tap MoreGameButton", "pause", "resume");
        Assert.Equal(0, Cash);
        Assert.True(Obj("MoreGameButton").activeSelf);
        // With the offered package installed while paused, resume pays 1000, hides the button and
        // moves currentPackageMoreGame on to the next package; a further resume pays nothing.
        Do("tap MoreGamesPopup OnInstallClick", "pause", "install com.example.rampracer", "resume");
        Assert.Contains("OpenURL: market://details?id=com.example.rampracer", Log);
        Assert.Equal(1000, Cash);
        Assert.False(Obj("MoreGameButton").activeSelf);
        Assert.Equal("com.example.cartjump", AdsManager.Instance.currentPackageMoreGame);
        Do("resume");
        Assert.Equal(1000, Cash);
    }

    [Fact]
    public void MenuShowsCashMusicAndTheFirstBonusOnlyOnFirstRun()
    {
        // firstRun true leaves FirstBonus unset, so the bonus panel shows while the language popup
        // stays hidden.
        Boot(firstRun: true);
        Assert.True(Obj("FirstBonus").activeSelf);
        Assert.False(Obj("LanguagePopUp").activeSelf);
        Assert.Equal("0", TextOf("CashText"));
        // Claiming pays 200 once; after a yard round trip the panel stays hidden and the music
        // source is back on the menu clip.
        Do("tap ClaimBonusButton");
        Assert.Equal(200, Cash);
        Assert.Equal("200", TextOf("CashText"));
        Assert.False(Obj("FirstBonus").activeSelf);
        ToYard();
        Do("tap Player OnHomeClick");
        Assert.False(Obj("FirstBonus").activeSelf);
        Assert.Equal(200, Cash);
        Assert.Same(Audio.instance.Menu, Audio.instance.MenuGamePlay.clip);
    }

    [Fact]
    public void ShopLabelsButtonsFollowOwnedFlagsAndBackCloses()
    {
        // With the no-ads and bunch-of-six flags already saved, only the unlock-all button still
        // starts a purchase.
        PlayerPrefs.SetInt("Noads", 1);
        PlayerPrefs.SetInt("BunchSix", 1);
        Boot();
        Do("tap Shop SetActive true");
        Assert.Equal("$1.99", TextOf("NoAdsPrice"));
        Do("tap NoAdsButton", "tap BunchOfSixButton", "tap AllVehiclesButton");
        Assert.Equal(new[] { "Purchase of com.example.stuntdriving.unlockall failed: PaymentDeclined" }, Log.Where(l => l.StartsWith("Purchase")));
        Assert.False(Obj("LanguagePopUp").activeSelf);
        // Back closes the shop and opens the language popup.
        Do("tap ShopBackButton");
        Assert.False(Obj("Shop").activeSelf);
        Assert.True(Obj("LanguagePopUp").activeSelf);
    }

    [Fact]
    public void SettingsToggleSoundShowCreditsAndThePromoButtonPerConfig()
    {
        Boot();
        Do("tap UIManager ShowSettings");
        Assert.True(Obj("VolumeOn").activeSelf && !Obj("VolumeOff").activeSelf);
        Assert.True(Obj("PromoButton").GetComponent<Image>().enabled);
        // Tapping VolumeOn swaps the two icons and saves Audio = 0, which the reopened settings
        // page still shows.
        Do("tap VolumeOn");
        Assert.True(Obj("VolumeOff").activeSelf && !Obj("VolumeOn").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Do("tap CreditsButton");
        Assert.True(Obj("Credits").activeSelf);
        Do("tap SettingsHomeButton");
        Assert.False(Obj("Settings").activeSelf);
        // Setting PromoEnable to 0 hides the promo button on the next ShowSettings.
        AdsManager.Instance.PromoEnable = 0;
        Do("tap UIManager ShowSettings");
        Assert.False(Obj("PromoButton").GetComponent<Image>().enabled);
        Assert.True(Obj("VolumeOff").activeSelf);
    }

    [Fact]
    public void SocialButtonsOpenTheirPageAndPayOnceThenHide()
    {
        Boot();
        // The two social buttons pay 2000 in all; the repeated Facebook tap adds nothing, and the
        // button and first social group hide, revealing the second.
        Do("tap FacebookButton", "wait 1", "tap YouTubeButton", "wait 1", "tap FacebookButton", "wait 1");
        Assert.Contains("OpenURL: https://www.facebook.com/examplestudio/", Log);
        Assert.Equal(2000, Cash);
        Assert.Equal("2000", TextOf("CashText"));
        Assert.False(Obj("FacebookButton").activeSelf || Obj("SocialFirst").activeSelf);
        Assert.True(Obj("SocialSecond").activeSelf);
        // Offline, Instagram pays nothing, and after a menu reload it is still offered while the
        // first group stays hidden.
        Do("offline", "tap InstagramButton", "wait 1");
        Assert.Equal(2000, Cash);
        ToYard();
        Do("tap Player OnHomeClick");
        Assert.False(Obj("SocialFirst").activeSelf);
        Assert.True(Obj("InstagramButton").activeSelf);
    }

    [Fact]
    public void ScreensShowGoBackAndOpenOnLevelsByDefault()
    {
        Boot();
        Do("tap UIManager ShowSettings");
        Assert.True(Obj("Settings").activeSelf && !Obj("MenuScreen").activeSelf);
        // ShowBackPage goes back one screen at a time: Store to Settings, then Settings to the
        // menu.
        Do("tap UIManager ShowStore", "tap UIManager ShowBackPage");
        Assert.True(Obj("Settings").activeSelf && !Obj("Store").activeSelf);
        Do("tap UIManager ShowBackPage");
        Assert.True(Obj("MenuScreen").activeSelf && !Obj("Settings").activeSelf);
        // Fail, complete and pause screens can be open together, and an interstitial at placement
        // 4 is logged.
        Do("tap UIManager ShowFail", "tap UIManager ShowComplete", "tap UIManager ShowPause");
        Assert.True(Obj("LevelFailScreen").activeSelf && Obj("LevelCompleteScreen").activeSelf && Obj("PauseScreen").activeSelf);
        Assert.Contains("Ad: interstitial shown (placement 4)", Log);

        ToYard();
        // A default page of "levels" makes the next menu load open the levels screen, and the
        // value is cleared once used.
        UIManager.defaultpage = "levels";
        Do("tap Player OnHomeClick");
        Assert.True(Obj("LevelsScreen").activeSelf && !Obj("MenuScreen").activeSelf);
        Assert.Equal(string.Empty, UIManager.defaultpage);
    }

    [Fact]
    public void CongratsLetsGoLoadsTheVehicleYard()
    {
        Boot();
        ToYard();
        Assert.Equal("VehicleSelection", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.NotNull(Obj("Player").GetComponent<ThirdPersonController>());
    }
}
