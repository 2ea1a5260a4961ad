/*
 * Builds the menu scene in code. The settings, quit, weapon, coin store, level selection, mission
 * and incentive panels start inactive. Three components on the Menu object (MainMenu_FPS, Store
 * and WatchVideoStore) receive the button clicks through lambdas and hold the panels they switch
 * between as fields, so the same WeaponMenu, FirstMenu and CoinStore objects appear in several of
 * them. Build only creates and wires objects; Awake and OnEnable run after it returns, when the
 * scene load activates the root objects.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using static Lay;

/// <summary>
/// FPS_Menu as its scene file holds it: main menu, settings, quit dialog, weapon shop, coin store,
/// level selection, mission objective, language, promotions and the in-app purchase manager.
/// </summary>
static class MenuScene
{
    /// <summary>
    /// Read only while Build runs, so a later change does not reach a Rating component that is
    /// already built.
    /// </summary>
    public static string ratingUrl;

    public static void Build()
    {
        var manager = Obj("Menu");
        var menu = manager.With<MainMenu_FPS>();
        var store = manager.With<Store>();
        var coins = manager.With<WatchVideoStore>();
        Obj("MyIAPManager").With<MyIAPManager>();
        Sounds();
        // The TiltWindow goes on the same object as the Image, reached through the component's
        // gameObject.
        Obj("Background").With<Image>(i => i.sprite = Art("background")).gameObject.With<TiltWindow>();

        var first = Obj("FirstMenu");
        Btn("BtnWatchVideoPannel", first, () => coins.BtnClick("BtnWatchVideoPannel"));
        foreach (var name in new[] { "btnPlay", "btnSetting", "btnRateUs", "btnMore", "btnFreeCoins", "btnQuit", "btnRemoveAds" })
            Btn(name, first, () => menu.BtnClick(name));
        var language = Obj("LanguageDropdown", first);
        language.With<LanguageDDController>(l => l.dropDown = language.AddComponent<Dropdown>());
        foreach (var name in new[] { "English", "Spanish" })
        {
            // The button is made with no listener because SetLanguage does not exist yet; the next
            // line adds its OnClick once the component is on the object.
            var set = Btn("btn" + name, first, null).gameObject.With<SetLanguage>(s => s._Language = name);
            set.GetComponent<Button>().onClick.AddListener(set.OnClick);
        }

        var settings = Obj("SettingPanel", null, false);
        var volume = Obj("SoundSlider", settings).With<Slider>();
        var volumeLabel = Obj("VolumeLabel", settings).With<Text>().gameObject.With<ShowSliderValue>();
        // Each change of the volume slider is passed to the label's UpdateLabel.
        volume.onValueChanged.AddListener(volumeLabel.UpdateLabel);
        Btn("btnBackMenu", settings, () => menu.BtnClick("btnBackMenu"));
        var quit = Obj("QuitPanel", null, false);
        Btn("btnNo", quit, () => menu.BtnClick("btnNo"));
        Btn("btnYes", quit, () => menu.BtnClick("btnYes"));

        var weapons = Obj("WeaponMenu", null, false);
        var coinStore = Obj("CoinStore", null, false);
        var levels = Obj("LevelSelection", null, false);
        var mission = Obj("MissionObjective", null, false);
        menu.weaponPannel = weapons;
        menu.settingPannel = settings;
        menu.firstMenu = first;
        menu.watchVideoPannel = coinStore;
        menu.quitPannel = quit;
        menu.store = store;
        menu.soundSlider = volume;

        string[] guns = { "Pistol", "Revolver", "SMG", "Shotgun", "Assault Rifle", "Sniper", "Minigun" };
        store.ItemName = guns;
        // The gun arrays are index-aligned: gun 2 is the SMG at 1000 coins, shown by Gun2 and
        // chosen through Gun2Btn. Only Gun0, the Pistol at price 0, starts active.
        store.price = new[] { 0, 500, 1000, 1500, 2500, 4000, 6000 };
        store.Items = guns.Select((g, i) => Obj("Gun" + i, weapons, i == 0)).ToArray();
        store.sprit_Detail = guns.Select(Art).ToArray();
        store.normalImageGunBtn = Art("gun-button");
        store.hoverImageGunBtn = Art("gun-button-hover");
        // Select's index parameter is bound per element, so each button calls SelectedGun with its
        // own index.
        store.allGunsBtnImage = guns.Select((g, i) => Btn("Gun" + i + "Btn", weapons, () => store.SelectedGun(i)).GetComponent<Image>()).ToArray();
        foreach (var image in store.allGunsBtnImage) image.sprite = store.normalImageGunBtn;
        store.item_name = Label("GunName", weapons);
        store.imageDetail = Obj("GunImage", weapons).With<Image>();
        store.ammo = Label("Ammo", weapons);
        store.totalCoins = Label("Coins", weapons);
        store.pricePannel = Obj("PricePanel", weapons);
        store.priceText = Label("Price", store.pricePannel);
        store.buyButton = Btn("btnBuy", weapons, store.Buy).gameObject;
        // The select button starts hidden while the buy button shows.
        store.selectButton = Btn("btnSelect", weapons, store.SelectBtn, false).gameObject;
        Btn("btnClose", weapons, store.Close);
        Btn("btnWatchVideo", weapons, store.WatchVideo);
        Btn("btnUnlockAll", weapons, store.UnlockAll);
        // One bar step per level, which with the shared kills table makes six.
        store.Xpbar = Obj("XPBar", weapons).With<Slider>(s => s.maxValue = kills.Length);
        store.errorPannel = Obj("ErrorPanel", weapons, false);
        Label("NotEnoughCoins", store.errorPannel, "Not enough coins");
        Btn("btnCancelError", store.errorPannel, store.CancelBtn);
        // Chained assignment puts the same WeaponMenu object into four fields; FirstMenu and
        // CoinStore are shared the same way below.
        store.weaponMenu = store.gunStor = coins.gunStore = weapons;
        store.MainControl = coins.mainPannel = first;
        store.WatchVideoPannel = coins.videoStore = coinStore;
        store.levelSelection = levels;

        coins.numberOfvideo = new[] { 3, 5, 7, 10 };
        coins.reward = new[] { 100, 250, 400, 600, 1000, 2500, 6000, 15000 };
        coins.money = Label("Money", coinStore);
        coins.watchvideoCount = new Text[4];
        coins.TotalWatchVideoText = new Text[4];
        coins.rewardText = new Text[8];
        for (int i = 0; i < 4; i++)
        {
            string offer = "watc" + (i + 1);
            // A copy is needed because every iteration of a for loop shares i; without it each
            // pack button would pass 4 when clicked.
            int pack = i;
            var row = Obj("Offer" + (i + 1), coinStore);
            Btn(offer, row, () => coins.BtnClick(offer));
            coins.watchvideoCount[i] = Label("Count" + (i + 1), row);
            coins.TotalWatchVideoText[i] = Label("Total" + (i + 1), row);
            coins.rewardText[i] = Label("Reward" + (i + 1), row);
            // rewardText slots 0-3 are the offer rows' labels and slots 4-7 are Text components on
            // the pack buttons themselves; InAppBuutonClick receives the pack index 0-3.
            coins.rewardText[i + 4] = Btn("Pack" + (i + 1), coinStore, () => coins.InAppBuutonClick(pack)).gameObject.With<Text>();
        }
        Btn("btnCancel", coinStore, () => coins.BtnClick("btnCancel"));
        coins.erroPanel = Obj("CoinErrorPanel", coinStore, false);
        Label("NoConnection", coins.erroPanel, "No internet connection");
        Btn("btnErrorOk", coins.erroPanel, () => coins.BtnClick("btnErrorOk"));

        var select = levels.With<LevelSelectionController>();
        select.levelButtons = new Button[6];
        select.locksImg = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Copied for the same reason as pack above, so each level button passes its own index.
            int level = i;
            select.levelButtons[i] = Btn("Level" + i, levels, () => select.levelBtnClick(level));
            // Every level button starts non-interactable with a Lock child; nothing in Build
            // unlocks one.
            select.levelButtons[i].interactable = false;
            select.locksImg[i] = Obj("Lock" + i, select.levelButtons[i].gameObject).With<Image>(l => l.sprite = Art("lock")).gameObject;
        }
        Btn("btnLevelBack", levels, select.BtnBack);
        select.PopUp = Obj("GunPopup", levels, false);
        Label("GunAdvice", select.PopUp, "Level 3 needs the Minigun");
        Btn("btnContinue", select.PopUp, select.Continue);
        Btn("btnBackToGunSelection", select.PopUp, select.BackToGunSelection);
        select.missionObjective = mission;
        select.weaponMenu = weapons;

        var objective = mission.With<MissionObjective>();
        // One objective per level from the shared tables: level 0 asks for 3 kills and 1 charge,
        // level 5 for 12 kills and 2 charges.
        objective.objective = kills.Select((k, i) => new MissionObjective.missionObjectiveDetail { TotalKill = k, plantBomb = charges[i] }).ToArray();
        objective.missionText = Label("Kills", mission);
        objective.PlantBombText = Label("Charges", mission);
        // btnGo is kept as the Image that Btn adds next to the Button.
        objective.btnGo = Btn("btnGo", mission, objective.BtnGO).GetComponent<Image>();
        Btn("btnMissionBack", mission, objective.BtnBack);
        objective.loadingScreen = Obj("LoadingScreen", mission, false);
        Label("Loading", objective.loadingScreen, "Loading...");
        objective.levelMenu = levels;

        var promotions = Obj("Promotions");
        promotions.With<GetSplashLink>();
        promotions.With<Rating>(r => r.serverUrl = ratingUrl);
        var popup = Obj("IncentivePopup", null, false);
        Label("RateText", popup, "Rate us and get 1000 coins");
        // IncentiveRate is added to the popup itself, and its Clicked becomes the rate button's
        // listener.
        Btn("btnRateForCoins", popup, popup.With<IncentiveRate>().Clicked);
        promotions.With<CheckRating>(c => c.incentiveRating = popup);
        var icon = Btn("MoreGamesIcon", null, null);
        var more = icon.gameObject.With<MoreGamesForMenu>();
        // A listener that needs the component is added after the component exists, as with the
        // language buttons.
        icon.onClick.AddListener(more.ImageClicked);
        Btn("btnCross", icon.gameObject, more.Cross);
    }
}
