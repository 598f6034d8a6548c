/*
 * Boots the menu, goes to the vehicle yard and walks the player up to vehicles, checking how each
 * unlock panel (cash, videos, share) responds, the sales person's line, the daily bonus and the
 * paid offers. WalkTo places the player at x = 10 times the vehicle's index, and a move to (0, 0,
 * -5) steps out of range so the next walk opens a fresh panel. Cash, unlocks and video counts are
 * read from CostsManager, and panels from the active state of named objects.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class YardTests : GameTest
{
    [Fact]
    public void WalkingUpToAVehicleShowsItsPanelAndTheSalesPersonTypesItsLine()
    {
        Boot();
        ToYard();
        // BathTub is a video vehicle: its panel shows 5 videos and a price of 5000, play stays
        // hidden, and within a second the sales person starts typing.
        WalkTo("BathTub");
        Assert.True(Obj("VideoInfo").activeInHierarchy && Obj("WatchVideoButton").activeInHierarchy);
        Assert.Equal("5", TextOf("WatchVideoCount"));
        Assert.Equal("5000", TextOf("VehicleAmount"));
        Assert.False(Obj("PlayButton").activeSelf);
        Do("wait 1");
        Assert.True(Obj("SalesPlane").activeInHierarchy);
        // StartsWith because the line is typed out over time.
        Assert.StartsWith("Enjoy pl", TextOf("SalesText"));

        Do("move Player 0 0 -5", "wait 0.1", "tap PlayButton", "wait 0.1");
        Assert.False(Obj("VideoInfo").activeSelf || Obj("PlayButton").activeSelf);
        Assert.NotNull(ThirdPersonController.instance);
        Assert.False(Obj("SalesText").activeInHierarchy);

        // WheelChair is unlocked from the start, so its play button shows at once.
        WalkTo("WheelChair");
        Assert.True(Obj("PlayButton").activeSelf);
    }

    [Fact]
    public void SalesPersonShowsTheTranslatedLineOfEachVehicle()
    {
        // With language index 1 each vehicle shows its own translated sales object (DustBin 1,
        // OfficeChair 10, TrashBoxLarge 18), while other numbered objects such as 6 and 15 stay
        // hidden.
        PlayerPrefs.SetInt("LanguageIndex", 1);
        Boot();
        ToYard();
        WalkTo("DustBin");
        Assert.True(Obj("SalesTranslated1").activeInHierarchy);
        Do("move Player 0 0 -5", "wait 0.1");
        WalkTo("OfficeChair");
        Assert.True(Obj("SalesTranslated10").activeInHierarchy);
        Assert.False(Obj("SalesTranslated6").activeInHierarchy);
        Do("move Player 0 0 -5", "wait 0.1");
        WalkTo("TrashBoxLarge");
        Assert.True(Obj("SalesTranslated18").activeInHierarchy);
        Assert.False(Obj("SalesTranslated15").activeInHierarchy);
    }

    [Fact]
    public void BuyingAVehicleWithCashUnlocksItOnlyWithEnoughCash()
    {
        Boot();
        ToYard();
        WalkTo("DustBin");
        Assert.True(Obj("CashUnlockPanel").activeSelf);
        // With no cash, buying logs a toast and unlocks nothing.
        Do("tap BuyButton");
        Assert.Contains("Toast: Insufficient Cash", Log);
        Assert.False(CostsManager.IsVUnLocked("DustBin"));

        // 30000 - 27500 shows that DustBin costs 2500; the play button appears and TotalCost shows
        // the new balance.
        CostsManager.AddCash(30000);
        Do("tap BuyButton");
        Assert.True(CostsManager.IsVUnLocked("DustBin"));
        Assert.Equal(27500, Cash);
        Assert.True(Obj("PlayButton").activeSelf);
        Assert.Equal("27500", TextOf("TotalCost"));

        Do("move Player 0 0 -5", "wait 0.1");
        WalkTo("GoKarting");
        // GoKarting costs 27500 - 2500 = 25000, and this purchase logs achievement 3.
        Do("tap Player VehicliBuyButtonClick");
        Assert.Contains("Play services: achievement 3 unlocked", Log);
        Assert.Equal(2500, Cash);
    }

    [Fact]
    public void WatchingEveryVideoOfAVehicleLetsItBeDriven()
    {
        Boot();
        ToYard();
        WalkTo("BathTub");
        // Four button taps take the count from 5 to 1 without unlocking.
        for (int i = 0; i < 4; i++) Do("tap WatchVideoButton");
        Assert.Equal("1", TextOf("WatchVideoCount"));
        Assert.False(Obj("PlayButton").activeSelf);
        // The fifth video, credited through the player's handler, brings the count to 0 and shows
        // play; videos pay no cash.
        Do("tap Player VideoCouneDecrementOnCilck");
        Assert.True(Obj("PlayButton").activeSelf);
        Assert.Equal(0, CostsManager.GetVideoCount("BathTub"));
        Assert.Equal(0, Cash);
    }

    [Fact]
    public void SharingUnlocksAVehicleOnlyWithInternet()
    {
        Boot();
        ToYard();
        WalkTo("Toilet");
        Assert.True(Obj("ShareUnlockPanel").activeSelf);
        // Sharing offline shows a toast and leaves Toilet locked; online, sharing unlocks it.
        Do("offline", "tap FacebookShareButton");
        Assert.Contains("Toast: No Internet Connection", Log);
        Assert.False(CostsManager.IsVUnLocked("Toilet"));
        Do("online", "tap WhatsAppShareButton");
        Assert.Contains("WhatsApp share: VehicleUnlocked", Log);
        Assert.True(CostsManager.IsVUnLocked("Toilet"));
        Assert.True(Obj("PlayButton").activeSelf);
    }

    [Fact]
    public void StartDrivingLoadsARandomWorldWithLoadingShownAndMenuMusicMuted()
    {
        Boot();
        ToYard();
        WalkTo("WheelChair");
        // StartDriveClick shows Loading and mutes the menu music at once; the world is loaded 0.1
        // s later.
        Obj("Player").SendMessage("StartDriveClick");
        Assert.True(Obj("Loading").activeSelf);
        Assert.True(Audio.instance.MenuGamePlay.mute);
        Do("wait 0.1");
        // LevelNum indexes these six world scenes, so it must lie from 0 to 5 for the check to
        // pass.
        string[] worlds = { "Beach", "City", "Desert", "Flush", "Blender", "Jungle" };
        Assert.Equal(worlds[ThirdPersonController.LevelNum], UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("WheelChair", ThirdPersonController.currentVehicleName);
    }

    [Fact]
    public void HomeReturnsToTheMenuAndPlusOpensTheStore()
    {
        Boot();
        ToYard();
        // The plus button opens the store with its prices; home reloads the menu.
        Do("tap PlusButton");
        Assert.True(Obj("Store").activeSelf);
        Assert.Equal("$0.99", TextOf("MiniPrice"));
        Do("tap Player OnHomeClick");
        Assert.True(Obj("MenuHandler"));
    }

    [Fact]
    public void DailyBonusTalksThenPaysOnTriggerAndComesBackAfterADay()
    {
        // The bonus time is saved under en-US and later read under de-DE, which must not make the
        // gift reappear early.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
        Boot();
        ToYard();
        // On arrival the controls stay hidden and the gift glows while the two characters talk; 14
        // s later the controls return and the bonus shows 1000.
        Assert.False(Obj("Controls").activeSelf);
        Assert.True(Obj("GiftGlow").activeSelf);
        Do("wait 2");
        Assert.Equal("你好，我的名字叫肉丝", TextOf("RoseText"));
        Assert.StartsWith("你好肉丝", TextOf("MaxText"));
        Assert.Same(Audio.instance.ConvoClips[1], Audio.instance.Conversation.clip);
        Do("wait 12");
        Assert.True(Obj("Controls").activeSelf);
        Assert.Equal("1000", TextOf("BonusCash"));

        Assert.False(Obj("ClaimButton").activeSelf);
        // The claim button shows once the player stands at the gift, x = -10, one slot left of
        // vehicle 0.
        Do("move Player -10 0 1", "wait 0.1");
        Assert.True(Obj("ClaimButton").activeSelf);
        // Two taps pay 1000 once, then the button and trigger collider turn off, and walking back
        // does not reopen it.
        Do("tap ClaimButton", "tap ClaimButton");
        Assert.Equal(1000, Cash);
        Assert.False(Obj("ClaimButton").activeSelf || Obj("DailyBonus").GetComponent<BoxCollider>().enabled);
        Do("wait 8");
        Assert.Equal("哇，我想试试!", TextOf("MaxText"));
        Do("move Player 0 0 -5", "wait 0.1", "move Player -10 0 1", "wait 0.1");
        Assert.False(Obj("ClaimButton").activeSelf);

        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        Do("tap Player OnHomeClick");
        ToYard();
        Assert.False(Obj("GiftBox").activeSelf);
        // The saved time is set 25 hours back, so the gift returns with 2000 and collecting it
        // brings cash to 3000.
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-25).ToString(CultureInfo.InvariantCulture));
        Do("tap Player OnHomeClick");
        ToYard();
        Assert.True(Obj("GiftBox").activeSelf && Obj("DailyBonus").GetComponent<BoxCollider>().enabled);
        Assert.Equal("2000", TextOf("BonusCash"));
        Do("move Player -10 0 1", "wait 0.1", "tap DailyBonus BonusCollect");
        Assert.Equal(3000, Cash);
    }

    [Fact]
    public void WeekendOfferShowsOnEveryThirdCheckWhileNotOwned()
    {
        PlayerPrefs.SetInt("DailyBonus", 1);
        Boot();
        ToYard();
        Do("wait 5");
        Assert.True(Obj("WeekendOffer").activeSelf);
        Assert.Equal("Weekend offer: every vehicle for less", TextOf("WeekendDescription"));
        Assert.Equal("$4.99 $2.49", TextOf("WeekendOldAmount") + " " + TextOf("WeekendNewAmount"));
        // An unpaid buy logs the declined purchase and closes the offer.
        Do("tap WeekendBuyButton");
        Assert.Contains("Purchase of com.example.stuntdriving.weekendoffer failed: PaymentDeclined", Log);
        Assert.False(Obj("WeekendOffer").activeSelf);

        // GameTest sets WeekendCount to 3, so the offer reopens on every third check.
        ThirdPersonController.instance.WeekendCheck();
        ThirdPersonController.instance.WeekendCheck();
        Assert.False(Obj("WeekendOffer").activeSelf);
        ThirdPersonController.instance.WeekendCheck();
        Assert.True(Obj("WeekendOffer").activeSelf);
        Do("tap WeekendOffer OnBackButtonClick");

        // Once product 8 is paid, three checks show nothing and Train is unlocked.
        UnityPurchasing.answerPaid = true;
        Purchaser.Instance.BuyProductID(8);
        for (int i = 0; i < 3; i++) ThirdPersonController.instance.WeekendCheck();
        Assert.False(Obj("WeekendOffer").activeSelf);
        Assert.True(CostsManager.IsVUnLocked("Train"));
    }

    [Fact]
    public void BunchOfSixPopupShowsItsPriceAndBuys()
    {
        Boot();
        ToYard();
        Assert.True(Obj("BunchOfSixButton").activeSelf);
        // The popup shows $3.99; a paid buy closes it, unlocks Sofa and hides the button on the
        // next yard visit.
        Do("tap BunchOfSixButton");
        Assert.Equal("$3.99", TextOf("BunchOfSixPrice"));
        UnityPurchasing.answerPaid = true;
        Do("tap BunchOfSixBuyButton");
        Assert.False(Obj("BunchOfSixPopup").activeSelf);
        Assert.True(CostsManager.IsVUnLocked("Sofa"));
        Do("tap Player OnHomeClick");
        ToYard();
        Assert.False(Obj("BunchOfSixButton").activeSelf);
    }
}
