/*
 * Plays the menu scene through Game, in a fresh run or after a restart that keeps the prefs file,
 * and checks the screen dump that look prints along with PlayerPrefs and GameData values. Commands
 * run in order on one run, so each assertion rests on the state left by the commands before it.
 */
using Xunit;

/// <summary>The menu scene's jobs, played as a player does, and the rules they rest on.</summary>
public class MenuTests
{
    [Fact]
    public void MainMenu()
    {
        var g = new Game();
        // 1.5 is past the slider's maximum of 1 and is clamped, so the volume reads 1; the
        // trailing space in the expected text rules out a longer number such as 1.5.
        g.Do("click btnSetting", "slide SoundSlider 1.5");
        Assert.Contains("volume 1 ", g.Look);
        g.Do("slide SoundSlider 0.456");
        Assert.Contains("volume 0.456", g.Look);
        g.Do("click btnBackMenu");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.samplestudio.fpsshooter", g.Do("click btnRateUs"));
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Studio", g.Do("click btnMore"));
        g.Do("click btnFreeCoins");
        Assert.Contains("CoinStore", g.Look);
        g.Do("click btnCancel", "click btnQuit", "click btnNo", "click btnPlay");
        Assert.DoesNotContain("QuitPanel", g.Look);
        Assert.Contains("WeaponMenu", g.Look);
        // A restart reloads the prefs file, so the volume of 0.456 set earlier must come back.
        g = new Game(restart: true);
        Assert.Contains("volume 0.456", g.Look);
        Assert.Contains("quit", g.Do("click btnQuit", "click btnYes"));
    }

    [Fact]
    public void WeaponShopSellsWhatTheBalancePays()
    {
        new Game().Call("UnityEngine.PlayerPrefs", "SetInt", "UnlockLevel", 3);
        var g = new Game(restart: true);
        g.Call("GameData", "SetCoins", 1500);
        g.Do("click btnPlay", "click Gun1Btn");
        Assert.Contains("Price  \"500\"", g.Look);
        // 1500 coins less 500 for Gun1 leaves 1000, so Gun2 has to cost exactly 1000 for the
        // balance to read 0, and once bought its button turns to btnSelect.
        g.Do("click btnBuy", "click Gun2Btn", "click btnBuy");
        Assert.Contains("Coins  \"0\"", g.Look);
        Assert.Contains("btnSelect", g.Look);
        g.Do("click Gun3Btn", "click btnBuy");
        Assert.Contains("NotEnoughCoins", g.Look);
        g.Do("click btnCancelError", "click btnWatchVideo");
        Assert.DoesNotContain("WeaponMenu", g.Look);
        g.Do("click btnCancel");
        // The XP bar is expected to show the UnlockLevel of 3 saved in the first run.
        Assert.Contains("XPBar  slider 3", g.Look);
        g.Do("click btnClose");
        Assert.Contains("FirstMenu", g.Look);
        g.Do("click btnPlay");
        Assert.Contains("GunName  \"Pistol\"", g.Look);
        g.Do("click Gun2Btn", "click btnSelect");
        Assert.Contains("LevelSelection", g.Look);
        Assert.Equal(3, g.Call("GameData", "GetCurrentGunIndex"));
        // Replacing the purchased list with only item 2 drops the earlier purchases, so after a
        // restart the gun the shop opens on offers btnBuy again.
        g.Call("GameData", "SetPurchasedItemList", new[] { 2 });
        Assert.Contains("btnBuy", new Game(restart: true).Do("click btnPlay", "look"));
    }

    [Fact]
    public void CoinStoreOfferPaysOnItsThirdViewAndStartsAgain()
    {
        var g = new Game();
        g.Do("click BtnWatchVideoPannel");
        Assert.Contains("time x0", g.Look);
        // Each watc1 view adds one to Count1 and pays nothing until the third: two views show 2
        // and Money 0, the third pays 100, and a fourth starts the count again at 1.
        g.Do("click watc1", "click watc1");
        Assert.Contains("Count1  \"2\"", g.Look);
        Assert.Contains("Money  \"0\"", g.Look);
        g.Do("click watc1");
        Assert.Contains("Money  \"100\"", g.Look);
        g.Do("click watc1");
        Assert.Contains("Count1  \"1\"", g.Look);
        // Without a connection watc2 shows an error and Count2 stays 0; btnErrorOk only closes the
        // error panel.
        g.Do("set Application.internetReachability NotReachable", "click watc2");
        Assert.Contains("No internet connection", g.Look);
        g.Do("click btnErrorOk");
        Assert.Contains("Count2  \"0\"", g.Look);
        Assert.DoesNotContain("CoinErrorPanel", g.Look);
        g.Do("click btnCancel");
        Assert.Contains("time x1", g.Look);
        Assert.Contains("btnPlay", g.Look);
    }

    /// <summary>
    /// Each case breaks one condition of the ad, not ready, skipped or failed, and none of them may
    /// add to Count4.
    /// </summary>
    [Theory]
    [InlineData("ready false")]
    [InlineData("result Skipped")]
    [InlineData("result Failed")]
    public void OnlyAFinishedUnityAdRewards(string setting)
    {
        var g = new Game();
        g.Do("click btnFreeCoins", "set Advertisement." + setting, "click watc4");
        Assert.Contains("Count4  \"0\"", g.Look);
        // The volume must still read 1, so an ad attempt that pays nothing leaves the sound as it
        // was.
        Assert.Contains("volume 1 ", g.Look);
        g.Do("set Advertisement.ready true", "set Advertisement.result Finished", "click watc4");
        Assert.Contains("Count4  \"1\"", g.Look);
    }

    [Fact]
    public void UnpaidPurchasesGrantNothing()
    {
        var g = new Game();
        // Without ApproveForTest the stub declines each purchase a frame later and fails any
        // purchase begun while one is pending, so none of these clicks may grant coins, a gun or
        // the RemoveAds flag.
        g.Do("click btnRemoveAds", "click btnFreeCoins", "click Pack1", "click Pack4", "wait 0.1", "click btnCancel", "click btnPlay", "click btnUnlockAll", "click Gun6Btn");
        Assert.Contains("Coins  \"0\"", g.Look);
        Assert.Contains("btnBuy", g.Look);
        Assert.Equal(0, g.Pref("RemoveAds"));
    }

    [Fact]
    public void ApprovedPurchasesGrantCoinsAdRemovalAndEveryGun()
    {
        var g = new Game();
        // The approval flag is static in the stub, but each Game loads the stub assemblies into a
        // new load context, so it does not carry into other tests.
        g.Call("UnityEngine.Purchasing.UnityPurchasing", "ApproveForTest", true);
        g.Do("click btnFreeCoins", "click Pack1", "click Pack2", "click btnCancel");
        Assert.Equal(3500, g.Call("GameData", "GetCoins"));
        g.Do("click btnRemoveAds", "click btnPlay", "click Gun6Btn", "click btnUnlockAll");
        Assert.Equal(1, g.Pref("RemoveAds"));
        Assert.Contains("btnSelect", g.Look);
        Assert.Equal("0,1,2,3,4,5,6", g.Call("UnityEngine.PlayerPrefs", "GetString", "PurchasedItem", ""));
    }

    [Fact]
    public void LevelSelection()
    {
        var g = new Game();
        // UnlockLevel 4 opens Level0 to Level3 and leaves Level4 locked, the same rule Game.Play
        // keeps by raising UnlockLevel to one above the level it plays.
        g.Call("UnityEngine.PlayerPrefs", "SetInt", "UnlockLevel", 4);
        g.Do("click btnPlay", "click btnSelect");
        Assert.Contains("Level4  [button locked]", g.Look);
        // A locked level takes no click: the host answers no button, which Do lets through, unlike
        // cannot do.
        Assert.Contains("no button", g.Do("click Level4"));
        g.Do("click Level3");
        Assert.Contains("GunPopup", g.Look);
        g.Do("click btnBackToGunSelection");
        Assert.Contains("WeaponMenu", g.Look);
        g.Do("click btnSelect", "click Level3", "click btnContinue");
        Assert.Contains("Kills  \"8\"", g.Look);
        g.Do("click btnMissionBack", "click btnLevelBack");
        Assert.Contains("WeaponMenu", g.Look);
        g.Call("GameData", "SetGuns", 6);
        g.Do("click btnSelect", "click Level3");
        Assert.DoesNotContain("GunPopup", g.Look);
    }

    [Fact]
    public void MissionObjectiveShowsTheLevelsTargetsAndGoesToPlay()
    {
        var g = new Game();
        g.Call("UnityEngine.PlayerPrefs", "SetInt", "UnlockLevel", 3);
        g.Do("click btnPlay", "click btnSelect", "click Level2");
        Assert.Contains("Kills  \"6\"", g.Look);
        Assert.Contains("Charges  \"2\"", g.Look);
        g.Do("click btnMissionBack");
        Assert.DoesNotContain("MissionObjective", g.Look);
        g.Do("click Level2", "click btnGo", "wait 0.1");
        Assert.Contains("== GamePlay", g.Look);
        Assert.Contains("KillTarget  \"6\"", g.Look);
    }

    [Fact]
    public void LanguageIsChosenSavedAndTranslated()
    {
        var g = new Game();
        // 7 is past the languages offered, so the saved Language stays 0 and English stays shown,
        // although the stub dropdown itself accepts any index.
        g.Do("slide LanguageDropdown 7");
        Assert.Equal(0, g.Pref("Language"));
        Assert.Contains("language English", g.Look);
        g.Do("slide LanguageDropdown 4");
        Assert.Contains("language Spanish", g.Look);
        Assert.Equal("Jugar", g.Call("I2.Loc.ScriptLocalization", "Get", "Play"));
        // btnEnglish changes the shown language but not the saved choice, since the restart below
        // finds index 4 and Spanish again.
        g.Do("click btnEnglish");
        Assert.Contains("language English", g.Look);
        g = new Game(restart: true);
        Assert.Contains("LanguageDropdown  dropdown 4", g.Look);
        Assert.Contains("language Spanish", g.Look);
        // The component belongs to another load context, so it is reached through dynamic; setting
        // French on it and clicking must leave Spanish in place.
        var set = g.Find("I2.Loc.SetLanguage");
        set._Language = "French";
        set.OnClick();
        Assert.Contains("language Spanish", g.Look);
    }

    [Fact]
    public void PromotionsAndRating()
    {
        var g = new Game();
        Assert.DoesNotContain("IncentivePopup", g.Look);
        Assert.DoesNotContain("MoreGamesIcon", g.Look);
        g = new Game(restart: true);
        Assert.Contains("MoreGamesIcon  image 10x10", g.Look);
        // With 250 coins, rating for coins must leave the popup closed and raise the balance to
        // 1250, a reward of 1000.
        g.Call("UnityEngine.PlayerPrefs", "SetInt", "coins", 250);
        Assert.Contains("open https://itunes.apple.com/app/idYOUR_APP_ID", g.Do("click btnRateForCoins"));
        Assert.DoesNotContain("IncentivePopup", g.Look);
        Assert.Contains("Coins  \"1250\"", g.Do("click btnPlay", "look", "click btnClose"));
        g.Do("wait 15");
        Assert.Contains("MoreGamesIcon  image 70x70", g.Look);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.samplestudio.game7", g.Do("click MoreGamesIcon"));
        g.Do("wait 75");
        Assert.Contains("MoreGamesIcon  image 10x10", g.Look);
        // Dragging must move the icon to the mouse position, 100, 200, and turn its button off
        // while the drag lasts.
        g.Do("send MoreGamesIcon BeginDrag", "mouse 100 200", "send MoreGamesIcon Drag");
        Assert.Contains("MoreGamesIcon  at (100.0, 200.0, 0.0)  image 10x10  [button off]", g.Look);
        g.Do("send MoreGamesIcon EndDrag", "click btnCross");
        Assert.DoesNotContain("MoreGamesIcon", g.Look);
        g.Play().Do("set GlobalConstant.isGameOver true", "wait 2.1");
        Assert.Contains("MoreGames1  image 40x40", g.Look);
        Assert.Contains("MoreGames2  image 50x50", g.Look);
    }

    [Fact]
    public void PromotionRepliesAreCutAtClosingTagsAndKeptOnNetworkErrors()
    {
        var g = new Game();
        Assert.EndsWith("/icon7.png", (string)g.Call("UnityEngine.PlayerPrefs", "GetString", "Image7Url", ""));
        Assert.Equal("YES", g.Call("UnityEngine.PlayerPrefs", "GetString", "CanRate", ""));
        // Pointing the server address at a port that cannot answer and going back to the menu
        // makes the next request fail; the saved values must survive that.
        g.Play().Do("set GetSplashLink.mainServerUrl http://127.0.0.1:1/", "click btnPasue", "click btnMainMenu", "wait 0.1");
        Assert.EndsWith("/icon7.png", (string)g.Call("UnityEngine.PlayerPrefs", "GetString", "Image7Url", ""));
        Assert.Equal("YES", g.Call("UnityEngine.PlayerPrefs", "GetString", "CanshowCustomPopup", ""));
    }

    [Fact]
    public void PromotionsStayHiddenOnceAdsAreRemoved()
    {
        // The first run only fetches the promotions; the restart is the first run that could show
        // them.
        new Game();
        var g = new Game(restart: true);
        g.Call("UnityEngine.PlayerPrefs", "SetInt", "RemoveAds", 1);
        g.Play().Do("set GlobalConstant.isGameOver true", "wait 2.1");
        Assert.DoesNotContain("MoreGames", g.Look);
        Assert.DoesNotContain("MoreGamesIcon", new Game(restart: true).Look);
    }
}
