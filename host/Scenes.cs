// The scenes the game loads by name, built in code when the engine stand-in raises sceneLoaded: only
// the objects and inspector fields that the scripts read, and each button wired to the handler its
// OnClick calls. Art is blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, called from the sceneLoaded handler that Boot registers.
/// Commands find objects through Game.Named, so the names given here are the ones typed at the
/// console.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Twenty-two vehicles whose index is shared between scenes. VehicleSelection places vehicle i
    /// at x = 10 * i, and the world scene gives VehicleInst one child per name in this same order.
    /// </summary>
    public static readonly string[] VehicleNames = { "WheelChair", "DustBin", "BathTub", "DashingCar", "GoKarting", "GrillBody", "JCB", "KidKart", "MarketTrolly", "MonsterSkateBoard", "OfficeChair", "RodeBody", "RoundChair", "ShopTrolly", "SkateBoard", "Stretcher", "Sofa", "Toilet", "TrashBoxLarge", "TrashCart", "WoodenBody", "Train" };

    /// <summary>
    /// Only menu and VehicleSelection are matched by name; every other scene name gets the same
    /// world.
    /// </summary>
    public static void Build(string sceneName)
    {
        if (sceneName == "menu") BuildMenu();
        else if (sceneName == "VehicleSelection") BuildVehicleSelection();
        else BuildWorld();
    }

    /// <summary>
    /// Component types are added at creation, and the parent keeps the child's local transform. An
    /// inactive object also makes everything beneath it inactive in hierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        if (!active) g.SetActive(false);
        return g;
    }

    static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The listener is what Game.Press invokes, so a button reaches its handler only through
    /// onClick.
    /// </summary>
    static GameObject ButtonObj(string name, GameObject parent, Action onClick, bool active = true, params Type[] types)
    {
        GameObject g = Obj(name, parent, active, types);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>
    /// A TextMesh object, with a MeshRenderer added to it first.
    /// </summary>
    static TextMesh TextMeshObj(string name, GameObject parent, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        g.AddComponent<MeshRenderer>();
        return g.AddComponent<TextMesh>();
    }

    /// <summary>
    /// Names run from prefix0 to prefix(count-1), so Children("SalesTranslated", x, 19) gives
    /// SalesTranslated0 to SalesTranslated18. They start inactive unless active is passed.
    /// </summary>
    static GameObject[] Children(string prefix, GameObject parent, int count, bool active = false)
    {
        return Enumerable.Range(0, count).Select(i => Obj(prefix + i, parent, active)).ToArray();
    }

    /// <summary>
    /// Two sprites, the English one at index 0 and the Spanish one at index 1, in the same order as
    /// the dropdown's options.
    /// </summary>
    static Sprite[] Sprites(string name)
    {
        return new[] { new Sprite { name = name + "English" }, new Sprite { name = name + "Spanish" } };
    }

    /// <summary>
    /// The collider is returned so callers can set its center or disable it after sizing.
    /// </summary>
    static BoxCollider Box(GameObject g, Vector3 size, bool isTrigger = false)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// The menu screen starts active, and most other children of the canvas start inactive;
    /// ExtCanvas is the active exception. UIManager receives the screens it switches between.
    /// </summary>
    static void BuildMenu()
    {
        GameObject canvas = Obj("Canvas");
        GameObject menuScreen = Obj("MenuScreen", canvas);
        GameObject levels = Obj("LevelsScreen", canvas, false);

        GameObject languagePopUp = Obj("LanguagePopUp", menuScreen);
        GameObject dropdownObject = Obj("LanguageDropdown", languagePopUp);
        Dropdown dropdown = dropdownObject.AddComponent<Dropdown>();
        dropdown.captionText = Label("LanguageCaption", dropdownObject);
        dropdown.options.Add(new Dropdown.OptionData("English"));
        dropdown.options.Add(new Dropdown.OptionData("Español"));
        dropdown.captionText.text = "English";
        SelectLanguageHandler selectLanguage = dropdownObject.AddComponent<SelectLanguageHandler>();
        selectLanguage.dropDownListMultiLanguage = dropdown;
        // The listener ignores the new index and calls SelectLanguage, which reads the dropdown
        // through dropDownListMultiLanguage.
        dropdown.onValueChanged.AddListener(value => selectLanguage.SelectLanguage());

        GameObject playText = Obj("PlayText", menuScreen);
        playText.AddComponent<TextMesh>();
        // PlayText and TitleText follow the text keys play and title. The logo and banner
        // observers use an empty key and carry the two sprite sets instead.
        playText.AddComponent<TextObserver>().key = "play";
        Label("TitleText", menuScreen).gameObject.AddComponent<UITextObserver>().key = "title";
        GameObject logo = Obj("LogoImage", menuScreen);
        ImageObserver imageObserver = logo.AddComponent<ImageObserver>();
        imageObserver.key = string.Empty;
        imageObserver.targetImg = logo.AddComponent<Image>();
        imageObserver.sourceSprites = Sprites("Logo");
        GameObject banner = Obj("BannerSprite", menuScreen);
        SpriteeObserver spriteObserver = banner.AddComponent<SpriteeObserver>();
        spriteObserver.key = string.Empty;
        spriteObserver.targetImg = banner.AddComponent<SpriteRenderer>();
        spriteObserver.sourceSprites = Sprites("Banner");

        // Starts inactive; MenuHandler.Start shows it while the FirstBonus pref is 0.
        GameObject firstBonus = Obj("FirstBonus", canvas, false);
        FirstBonus bonus = firstBonus.AddComponent<FirstBonus>();
        // One animation child, active.
        bonus.anims = Children("FirstBonusAnim", firstBonus, 1, true);
        ButtonObj("ClaimBonusButton", firstBonus, bonus.OnCliaimClick);

        MenuHandler menu = Obj("MenuHandler").AddComponent<MenuHandler>();
        menu.LanguagePopUp = languagePopUp;
        menu.FirstBonusPopUp = firstBonus;
        menu.CashText = Label("CashText", menuScreen);

        GameObject shopObject = Obj("Shop", canvas, false);
        ShopHandler shop = shopObject.AddComponent<ShopHandler>();
        // For LevelCompleteHandler an empty anims array means its OnEnable starts no scaling. The
        // same empty arrays are given to the shop, settings, store, weekend and bunch panels.
        shop.anims = new GameObject[0];
        // Price labels in the order no-ads, all-vehicles, bunch-of-six.
        shop.T = new[] { Label("NoAdsPrice", shopObject), Label("AllVehiclesPrice", shopObject), Label("BunchOfSixPrice", shopObject) };
        shop.NoadsButton = ButtonObj("NoAdsButton", shopObject, shop.NoAdsClick);
        shop.AllVehiclesButton = ButtonObj("AllVehiclesButton", shopObject, shop.UnlockAllVehClick);
        shop.BunchOfSixButton = ButtonObj("BunchOfSixButton", shopObject, shop.BunchOfSix);
        ButtonObj("ShopBackButton", shopObject, shop.ShopBack);
        ButtonObj("ShopMoreGamesButton", shopObject, shop.OnMoreGamesClick);

        GameObject storeObject = Obj("Store", canvas, false);
        // The same store layout is built again in VehicleSelection, so both scenes hold an object
        // named Store.
        BuildStore(storeObject);

        GameObject settingsObject = Obj("Settings", canvas, false);
        SettingsHandler settings = settingsObject.AddComponent<SettingsHandler>();
        settings.anims = new GameObject[0];
        // VolumeOn calls OnVolumeOnClick and VolumeOff calls OnMuteButtonClick, and PromoButton
        // also gets an Image.
        settings.VolumeOn = ButtonObj("VolumeOn", settingsObject, settings.OnVolumeOnClick);
        settings.VolumeOff = ButtonObj("VolumeOff", settingsObject, settings.OnMuteButtonClick);
        settings.PromoButton = ButtonObj("PromoButton", settingsObject, settings.OnPromoCodeClick);
        settings.PromoButton.AddComponent<Image>();
        settings.CreditsBg = Obj("Credits", settingsObject, false);
        ButtonObj("CreditsButton", settingsObject, settings.OnCreditsClick);
        ButtonObj("SettingsHomeButton", settingsObject, settings.HomeClick);
        ButtonObj("SettingsMoreGamesButton", settingsObject, settings.MoreGamesClick);

        GameObject socialObject = Obj("Social", menuScreen);
        SB social = socialObject.AddComponent<SB>();
        social.First = Obj("SocialFirst", socialObject);
        social.Second = Obj("SocialSecond", socialObject);
        // Click receives the index: Facebook 0 and YouTube 3 sit under SocialFirst, Instagram 1
        // and Twitter 2 under SocialSecond. SocialButtons is in the same index order.
        social.SocialButtons = new[] { ButtonObj("FacebookButton", social.First, () => social.Click(0)),
            ButtonObj("InstagramButton", social.Second, () => social.Click(1)),
            ButtonObj("TwitterButton", social.Second, () => social.Click(2)), ButtonObj("YouTubeButton", social.First, () => social.Click(3)) };

        // Of the screens given to UIManager, only the menu screen and ExtCanvas start active.
        UIManager ui = Obj("UIManager").AddComponent<UIManager>();
        ui.Menu = menuScreen;
        ui.SelectLevel = levels;
        ui.Upgrade = Obj("UpgradeScreen", canvas, false);
        ui.Settings = settingsObject;
        ui.CoinPurchases = Obj("CoinPurchasesScreen", canvas, false);
        ui.Store = storeObject;
        ui.ExtCanvas = Obj("ExtCanvas", canvas);
        ui.Pause = Obj("PauseScreen", canvas, false);
        ui.LevelComplete = Obj("LevelCompleteScreen", canvas, false);
        ui.LevelFail = Obj("LevelFailScreen", canvas, false);

        // The popup itself is active but sits under the inactive levels screen. It is therefore
        // inactive in hierarchy, and so are its two animation children, until that screen is
        // shown; until then Press reports its button as hidden.
        GameObject congrats = Obj("CongratsPopUp", levels);
        CongratsPopUp congratsPopUp = congrats.AddComponent<CongratsPopUp>();
        congratsPopUp.anims = Children("CongratsAnim", congrats, 2, true);
        ButtonObj("LetsGoButton", congrats, congratsPopUp.OnLetsGoClick);

        GameObject moreGames = Obj("MoreGamesPopup", menuScreen);
        MoreGamesPopupHandler moreGamesPopup = moreGames.AddComponent<MoreGamesPopupHandler>();
        moreGamesPopup.MoreGameButton = ButtonObj("MoreGameButton", moreGames, moreGamesPopup.OnInstallClick);

        Obj("Stars", levels).AddComponent<StarsScr>();
    }

    /// <summary>
    /// Adds the store handler, six price labels, a total and nine buttons to the given object. It
    /// returns that object so VehicleSelection can hand it to the controller as StoreBg.
    /// </summary>
    static GameObject BuildStore(GameObject storeObject)
    {
        StoreHandler store = storeObject.AddComponent<StoreHandler>();
        store.anims = new GameObject[0];
        store.Mini = Label("MiniPrice", storeObject);
        store.Maga = Label("MagaPrice", storeObject);
        store.Saver = Label("SaverPrice", storeObject);
        store.Pro = Label("ProPrice", storeObject);
        store.Ultra = Label("UltraPrice", storeObject);
        store.Mega = Label("MegaPrice", storeObject);
        store.TotalText = Label("StoreTotal", storeObject);
        ButtonObj("MiniButton", storeObject, store.OnMiniClick);
        ButtonObj("MagaButton", storeObject, store.OnMagaClick);
        ButtonObj("SaverButton", storeObject, store.OnSaverClick);
        ButtonObj("ProButton", storeObject, store.OnProclick);
        ButtonObj("UltraButton", storeObject, store.OnUltra);
        ButtonObj("MegaButton", storeObject, store.OnMegaClick);
        ButtonObj("FreeCashButton", storeObject, store.OnFreCashClick);
        ButtonObj("StoreBackButton", storeObject, store.StoreBack);
        ButtonObj("StoreMoreGamesButton", storeObject, store.OnMoreGamesClick);
        return storeObject;
    }

    static void BuildVehicleSelection()
    {
        // Prefabs starts inactive, so SalesPerson and UnlockParticle beneath it are inactive in
        // hierarchy although each is itself active.
        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject salesPerson = Obj("SalesPerson", prefabs);
        SalesPersonsTextureChange sales = salesPerson.AddComponent<SalesPersonsTextureChange>();
        sales.Mat = new Material { name = "SalesPerson" };
        // Two textures for the sales person's material.
        sales.Tex = new[] { new Texture { name = "SalesPerson0" }, new Texture { name = "SalesPerson1" } };
        sales.PlaneObj = Obj("SalesPlane", salesPerson, false);
        sales.TextObj = TextMeshObj("SalesText", salesPerson).gameObject;
        // The text object is active but its renderer is off, so the sales text is not drawn.
        sales.TextObj.GetComponent<MeshRenderer>().enabled = false;
        // Nineteen translated texts, SalesTranslated0 to SalesTranslated18, all inactive.
        sales.SalesGirlsTextsInAllLanguages = Children("SalesTranslated", salesPerson, 19);

        GameObject canvas = Obj("YardCanvas");
        GameObject controls = Obj("Controls", canvas);
        GameObject player = Obj("Player");
        // The yard player at (0, 0, -5) is kinematic. Its 1 by 2 by 1 box is centered one unit up,
        // so it spans y 0 to 2 above the player's position.
        player.transform.position = new Vector3(0, 0, -5);
        player.AddComponent<Rigidbody>().isKinematic = true;
        Box(player, new Vector3(1, 2, 1)).center = new Vector3(0, 1, 0);
        ThirdPersonController controller = player.AddComponent<ThirdPersonController>();
        controller.Chest = Obj("Chest", player);
        controller.Chest.transform.localPosition = new Vector3(0, 1, 0);
        // The three unlock panels start hidden and are passed in the order cash, share, video.
        GameObject cashPanel = Obj("CashUnlockPanel", canvas, false);
        GameObject sharePanel = Obj("ShareUnlockPanel", canvas, false);
        GameObject videoPanel = Obj("VideoUnlockPanel", canvas, false);
        Obj("CashInfo", cashPanel, false);
        ButtonObj("BuyButton", cashPanel, controller.VehicliBuyButtonClick);
        Obj("ShareInfo", sharePanel, false);
        ButtonObj("WhatsAppShareButton", sharePanel, controller.WhatsappShareToUnlokVehicle);
        ButtonObj("FacebookShareButton", sharePanel, controller.FBShareToUnlockVehicle);
        Obj("VideoInfo", videoPanel, false);
        controller.UnlockDescriptions = new[] { cashPanel, sharePanel, videoPanel };
        // The watch-video button is inactive itself and also sits in the inactive video panel.
        controller.WatchVideoButton = new[] { ButtonObj("WatchVideoButton", videoPanel, controller.VideoCouneDecrementOnCilck, false) };
        controller.BaseRotateSpeed = 2;
        controller.SalesPersons = salesPerson;
        controller.InstantiateParticle = Obj("UnlockParticle", prefabs);
        controller.PlayButton = ButtonObj("PlayButton", canvas, controller.StartDriveClick, false);
        controller.Loading = Obj("Loading", canvas, false);
        // The menu's store layout again, under this canvas and starting inactive.
        controller.StoreBg = BuildStore(Obj("Store", canvas, false));
        ButtonObj("PlusButton", canvas, controller.OnPlusClick);
        // Two spawn points, WhatsApp at x 5 and Facebook at x -5, both at the player's z of -5.
        controller.WhaNFB = new[] { Obj("WhatsAppSpawn"), Obj("FacebookSpawn") };
        controller.WhaNFB[0].transform.position = new Vector3(5, 0, -5);
        controller.WhaNFB[1].transform.position = new Vector3(-5, 0, -5);
        controller.WatchVideoCount = Label("WatchVideoCount", videoPanel);
        controller.VehicleAmount = Label("VehicleAmount", videoPanel);
        controller.TotalCost = Label("TotalCost", canvas);

        // The weekend offer and bunch-of-six popups start inactive and are handed to the
        // controller, each with its own buy and back buttons.
        GameObject weekendObject = Obj("WeekendOffer", canvas, false);
        Weekend weekend = weekendObject.AddComponent<Weekend>();
        weekend.anims = new GameObject[0];
        weekend.OldAmount = Label("WeekendOldAmount", weekendObject);
        weekend.NewAmount = Label("WeekendNewAmount", weekendObject);
        weekend.External = Label("WeekendDescription", weekendObject);
        ButtonObj("WeekendBuyButton", weekendObject, weekend.OnNewAmountClick);
        ButtonObj("WeekendBackButton", weekendObject, weekend.OnBackButtonClick);
        controller.WeekendOfferBG = weekendObject;
        GameObject bunchObject = Obj("BunchOfSixPopup", canvas, false);
        BunchOfSixWheelsHandler bunch = bunchObject.AddComponent<BunchOfSixWheelsHandler>();
        bunch.anims = new GameObject[0];
        bunch.BunchText = Label("BunchOfSixPrice", bunchObject);
        ButtonObj("BunchOfSixBuyButton", bunchObject, bunch.OnBuyClick);
        ButtonObj("BunchOfSixBackButton", bunchObject, bunch.OnBackClick);
        controller.BunchOfWheelsBg = bunchObject;

        // Vehicle i stands at x = 10 * i, y 1, z 3 with a solid 2 by 2 by 2 box and one model
        // child, so WheelChair is at x 0 and Train at x 210.
        for (int i = 0; i < VehicleNames.Length; i++)
        {
            GameObject vehicle = Obj(VehicleNames[i]);
            vehicle.transform.position = new Vector3(10 * i, 1, 3);
            Box(vehicle, new Vector3(2, 2, 2));
            Obj(VehicleNames[i] + "Model", vehicle);
        }

        // The gift sits on the vehicles' row at x -10, with a 4 by 2 by 4 trigger that starts
        // disabled.
        GameObject gift = Obj("DailyBonus");
        gift.transform.position = new Vector3(-10, 1, 3);
        Box(gift, new Vector3(4, 2, 4), true).enabled = false;
        DailyBonus bonus = gift.AddComponent<DailyBonus>();
        // The rose and max planes each hold a TextMesh, and every part of the gift except Base
        // starts inactive.
        bonus.PlaneObj = Obj("RosePlane", gift, false);
        bonus.TextObj = TextMeshObj("RoseText", bonus.PlaneObj).gameObject;
        bonus.MaxPlaneObj = Obj("MaxPlane", gift, false);
        bonus.MaxTextObj = TextMeshObj("MaxText", bonus.MaxPlaneObj).gameObject;
        bonus.GiftBox = Obj("GiftBox", gift, false);
        bonus.GlowParticle = Obj("GiftGlow", gift, false);
        bonus.Base = Obj("GiftBase", gift);
        bonus.Controls = controls;
        bonus.DailyBonusSetUp = Obj("DailyBonusSetUp", gift, false);
        bonus.TotalPlaneDailyBonus = Obj("BonusTotalPlane", gift, false);
        // Both daily-bonus planes and the cash text sit under BonusTotalPlane, so showing them
        // also needs that parent active.
        bonus.DailyBonusPlaneObj = Obj("DailyBonusPlane", bonus.TotalPlaneDailyBonus, false);
        bonus.DailyBonusPlaneObj2 = Obj("DailyBonusPlaneTranslated", bonus.TotalPlaneDailyBonus, false);
        bonus.CashPlane = TextMeshObj("BonusCash", bonus.TotalPlaneDailyBonus, false).gameObject;
        // ClaimButton calls DailyBonus.BonusCollect and starts inactive. HomeButton,
        // UnlockAllVehiclesButton and BunchOfSixButton are stored on DailyBonus but call the
        // controller, and of these only HomeButton starts active.
        bonus.ClaimButton = ButtonObj("ClaimButton", canvas, bonus.BonusCollect, false);
        bonus.HomeButton = ButtonObj("HomeButton", canvas, controller.OnHomeClick);
        bonus.UnlockAllVehiclesButton = ButtonObj("UnlockAllVehiclesButton", canvas, controller.UnlockAllVehiclesClick, false);
        bonus.BunchOfSix = ButtonObj("BunchOfSixButton", canvas, controller.BunchOfSixClick, false);
    }

    static void BuildWorld()
    {
        // Built for every level; Prefabs is inactive, so the broken glass under it stays hidden.
        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject canvas = Obj("LevelCanvas");
        GameObject controls = Obj("Controls", canvas);

        GameObject player = Obj("Player");
        // The level player is tagged Player and has a non-kinematic body, unlike the kinematic
        // yard player. Its 1 by 1 by 2 box is centered half a unit up.
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Box(player, new Vector3(1, 1, 2)).center = new Vector3(0, 0.5f, 0);
        player.AddComponent<PlayerMove>();
        // One inactive child per vehicle name in VehicleNames order, so Vehicles[i] is named
        // VehicleNames[i].
        player.AddComponent<VehicleInst>().Vehicles = VehicleNames.Select(n => Obj(n, player, false)).ToArray();
        Obj("PlayerCamera", player).AddComponent<Camera>();
        // A separate Main Camera carries SmoothFollow with DistanceV (0, 4, -8) and DistanceV_Xpos
        // -6, while the player also carries its own PlayerCamera.
        GameObject mainCamera = Obj("Main Camera");
        mainCamera.AddComponent<Camera>();
        SmoothFollow follow = mainCamera.AddComponent<SmoothFollow>();
        follow.DistanceV = new Vector3(0, 4, -8);
        follow.DistanceV_Xpos = -6;
        Obj("CamChange", canvas).AddComponent<CamChange>();

        GameObject glass = Obj("Glass");
        glass.transform.position = new Vector3(0, 1, 20);
        // The glass is a 6 by 4 by 0.5 trigger at z 20, and Break gets its broken version from the
        // inactive Prefabs.
        Box(glass, new Vector3(6, 4, 0.5f), true);
        Break breakable = glass.AddComponent<Break>();
        GameObject broken = Obj("BrokenGlass", prefabs);
        GameObject[] pieces = Children("GlassPiece", broken, 4, true);
        for (int i = 0; i < pieces.Length; i++)
        {
            GameObject piece = pieces[i];
            // Pieces fill the four quarters: i 0 at (-1, -1), 1 at (1, -1), 2 at (-1, 1) and 3 at
            // (1, 1), each with its own body and thin box.
            piece.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, i < 2 ? -1 : 1, 0);
            piece.AddComponent<Rigidbody>();
            Box(piece, new Vector3(0.5f, 0.5f, 0.1f));
        }
        breakable.brokenObject = broken.transform;
        breakable.radius = 5;
        breakable.power = 50;
        breakable.upwards = 1;

        // Moving along z, the player meets the glass at 20, this camera trigger at 40 and the
        // final trigger at 80. Both triggers are 20 wide and 10 high.
        GameObject camTrigger = Obj("CamPositionTrigger");
        camTrigger.transform.position = new Vector3(0, 0, 40);
        Box(camTrigger, new Vector3(20, 10, 2), true);
        camTrigger.AddComponent<CamPositionChange>();
        GameObject finalTrigger = Obj("FinalTrigger");
        finalTrigger.transform.position = new Vector3(0, 0, 80);
        Box(finalTrigger, new Vector3(20, 10, 2), true);
        FinalCameraAngle finalAngle = finalTrigger.AddComponent<FinalCameraAngle>();
        // The final camera is a root object that starts inactive, and Controls is the only canvas
        // FinalCameraAngle gets.
        finalAngle.CameraToShow = Obj("FinalCamera", null, false);
        finalAngle.CameraToShow.AddComponent<Camera>();
        finalAngle.TotalCanvas = new[] { controls };

        GameObject dashing = Obj("DashingObjects");
        DashingObjects dash = dashing.AddComponent<DashingObjects>();
        // Children default to inactive, so the three dash objects and the two locations start
        // hidden.
        dash.DashObjs = Children("DashObject", dashing, 3);
        dash.Locations = Children("DashLocation", dashing, 2);
        GameObject car = Obj("MovingCar");
        car.transform.position = new Vector3(10, 0, 30);
        // A moving car at speed 3, a cloud at speed 1 high over the road, and a road whose named
        // material is scrolled by UVMapping at 0.5.
        car.AddComponent<CarMov>().speed = 3;
        GameObject cloud = Obj("Cloud");
        cloud.transform.position = new Vector3(0, 30, 50);
        cloud.AddComponent<CloudMove>().Speed = 1;
        GameObject road = Obj("Road");
        road.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "Road" };
        road.AddComponent<UVMapping>().speedOfMapping = 0.5f;

        // The level panels start inactive and are handed to UIHandler.
        UIHandler ui = Obj("UIHandler", canvas).AddComponent<UIHandler>();
        ui.PauseBg = Obj("PausePanel", canvas, false);
        ui.RateBg = Obj("RatePanel", canvas, false);
        ui.ShareBg = Obj("SharePanel", canvas, false);
        ui.LevelComplete = Obj("LevelComplete", canvas, false);
        // Because its panel starts inactive, OnEnable, which pays the reward of 500, first runs
        // when LevelComplete is activated.
        LevelCompleteHandler complete = ui.LevelComplete.AddComponent<LevelCompleteHandler>();
        complete.anims = new GameObject[0];
        complete.LevelReward = 500;
        complete.TotalCash = Label("LCTotalCash", ui.LevelComplete);
        complete.DoubleRewardButton = ButtonObj("LCDoubleReward", ui.LevelComplete, complete.OnDoubleRewardClick);
        ButtonObj("LCNextButton", ui.LevelComplete, complete.OnNextClick);
        ui.TryAgain = Obj("TryAgain", canvas, false);
        tryAgainHandler fail = ui.TryAgain.AddComponent<tryAgainHandler>();
        fail.anims = new GameObject[0];
        fail.TotalCash = Label("LFTotalCash", ui.TryAgain);
        fail.DoubleRewardButton = ButtonObj("LFDoubleReward", ui.TryAgain, fail.OnDoubleRewardClick);
        // The unlock-all button is created with a RectTransform, and the try-again play button
        // starts inactive.
        fail.UnlockAllVehicles = ButtonObj("LFUnlockAll", ui.TryAgain, fail.UnlockAllVehiclesClick, true, typeof(RectTransform));
        fail.PlayButton = ButtonObj("LFPlayButton", ui.TryAgain, fail.OnTryAgainNext, false);
        ButtonObj("LFHomeButton", ui.TryAgain, fail.OnHomeClick);
        ButtonObj("LFFreeCashButton", ui.TryAgain, fail.OnFreeCashClick);
        ButtonObj("LFShareButton", ui.TryAgain, fail.FShare);
        ButtonObj("LFLikeButton", ui.TryAgain, fail.FLike);
        ButtonObj("LFMoreGamesButton", ui.TryAgain, fail.OnMoreGamesClick);
    }
}
