/*
 * Plays the play scene through Game: Play reaches a level's play screen, and the steps then move
 * objects, set GlobalConstant and Advertisement fields, send messages and let time pass. Many
 * waits sit on both sides of a timing the game must keep, such as the delay of about two seconds
 * before the game-over and success panels, so a pair of checks pins it between two values.
 */
using Xunit;

/// <summary>The play scene's jobs, played as a player does, and the rules they rest on.</summary>
public class PlayTests
{
    [Fact]
    public void LevelStartPlacesThePlayerSetsTargetsAndResetsState()
    {
        var g = new Game();
        // Kills, game over and pause left over from before must be reset when the level starts:
        // kills read 0 and no game-over panel appears after 2.1 seconds.
        g.Do("set GlobalConstant.totalKill 9", "set GlobalConstant.isGameOver true", "set GlobalConstant.isPause true");
        g.Play(1);
        Assert.Contains("Player  at (10.0, 0.0, 0.0)", g.Look);
        // A rotation of (0, 0.707, 0, 0.707) is 90 degrees about the y axis, since sin 45° and cos
        // 45° are both about 0.707.
        Assert.Contains("FPSMain  rot(0.000, 0.707, 0.000, 0.707)", g.Look);
        Assert.Contains("Partner1  at (12.0, 0.0, 0.0)  follows player on Route1", g.Look);
        Assert.Contains("KillTarget  \"5\"", g.Look);
        Assert.Contains("Kills  \"0\"", g.Look);
        g.Do("wait 2.1");
        Assert.DoesNotContain("GameOver", g.Look);
    }

    [Fact]
    public void KillTargetMetShowsSuccessBanksCoinsAndUnlocksOnce()
    {
        var g = new Game().Play(0);
        // The success panel comes between 1.9 and 2.1 seconds after 3 kills; the coin box's 1000
        // is banked only then, and UnlockLevel goes from the 1 that Play set to 2.
        g.Do("set GlobalConstant.coinsBoxTrigger true", "set GlobalConstant.totalKill 3", "wait 1.9");
        Assert.DoesNotContain("GameSuccess", g.Look);
        g.Do("wait 0.2");
        Assert.Contains("GameSuccess", g.Look);
        Assert.Equal(1000, g.Call("GameData", "GetCoins"));
        Assert.Equal(2, g.Pref("UnlockLevel"));
        g.Do("click btnNext", "wait 0.1");
        Assert.Contains("KillTarget  \"5\"", g.Look);
    }

    [Fact]
    public void GameOverPanelRetryAndMainMenu()
    {
        var g = new Game().Play(0);
        g.Do("move Player 0 0 50", "wait 0.1", "click btnC4Ready", "send GamePlay C4buttonDown", "wait 3", "send GamePlay C4buttonUp");
        // Game over set together with a met kill target must win: GameOver shows, success does
        // not, and the coin box pays nothing.
        g.Do("set GlobalConstant.coinsBoxTrigger true", "set GlobalConstant.isGameOver true", "set GlobalConstant.totalKill 3", "wait 1.9");
        Assert.DoesNotContain("GameOver", g.Look);
        g.Do("wait 0.2");
        Assert.Contains("GameOver", g.Look);
        Assert.DoesNotContain("GameSuccess", g.Look);
        Assert.Equal(0, g.Call("GameData", "GetCoins"));
        g.Do("click btnRetry", "click btnPasue");
        Assert.DoesNotContain("GameOn", g.Look);
        g.Do("click btnResume", "wait 15");
        // Retry restarts the level, so the charge planted before never goes off: ChargePoint0 is
        // still there and no charge counts after 15 seconds.
        Assert.Contains("ChargePoint0", g.Look);
        Assert.Contains("Charges  \"0\"", g.Look);
        g.Do("set GlobalConstant.isGameOver true", "wait 2.1", "click btnMainMenu");
        Assert.Contains("== FPS_Menu", g.Look);
        Assert.DoesNotContain("(gui)", g.Look);
        Assert.Contains("WeaponMenu", g.Do("click btnPlay", "look"));
    }

    [Fact]
    public void PauseHoldsPlayAndSavesSensitivity()
    {
        var g = new Game().Play(0);
        // While paused, time stands still and a game over waits; 2.1 seconds after resuming, the
        // panel shows.
        g.Do("click btnPasue", "slide SensitivitySlider 5", "set GlobalConstant.isGameOver true", "wait 3");
        Assert.Contains("time x0", g.Look);
        Assert.DoesNotContain("GameOver", g.Look);
        g.Do("click btnResume");
        Assert.Contains("time x1", g.Look);
        Assert.Equal(5f, g.Call("GameData", "GetSenstivty"));
        g.Do("wait 2.1");
        Assert.Contains("GameOver", g.Look);
        g = new Game(restart: true).Play(0);
        g.Do("click btnPasue");
        Assert.Contains("SensitivitySlider  slider 5", g.Look);
        g.Do("click btnMainMenu");
        Assert.Contains("time x1", g.Look);
    }

    [Theory]
    [InlineData(0, "holds position")]
    [InlineData(1, "follows player")]
    public void ChargeIsArmedPlantedAndExplodes(int level, string partners)
    {
        var g = new Game().Play(level);
        g.Do("move Player 0 0 50", "wait 0.1", "click btnC4Ready");
        // Readying the charge at (0, 0, 50) hides movement and firing and puts the C4 in hand.
        Assert.Contains("controls Move-hidden-dead Look Fire-hidden-dead", g.Look);
        Assert.Contains("Weapons  C4 in hand", g.Look);
        // A hold of 1 second is too short and the code stays empty; a new hold shows a nine-digit
        // code at 2.6 seconds and has planted the charge by 2.9, at the player's spot, with the
        // gun controls back.
        g.Do("send GamePlay C4buttonDown", "wait 1", "send GamePlay C4buttonUp");
        Assert.Contains("CodeText  \"\"", g.Look);
        g.Do("send GamePlay C4buttonDown", "wait 2.6");
        Assert.Matches("CodeText  \"[0-9]{9}\"", g.Look);
        g.Do("wait 0.3");
        Assert.Contains("TimerText  \"15\"", g.Look);
        Assert.Contains("C4(Clone)  at (0.0, 0.0, 50.0)", g.Look);
        Assert.Contains("controls Move Look Fire Reload Jump Crouch Grenade Switch", g.Look);
        // The charge goes off within 15 seconds: the point goes, the pieces fall under physics and
        // one charge counts; the partner holds on level 0 and follows on level 1.
        g.Do("send GamePlay C4buttonUp", "wait 15");
        Assert.DoesNotContain("ChargePoint0", g.Look);
        Assert.Contains("PieceA  physics", g.Look);
        Assert.Contains("Charges  \"1\"", g.Look);
        Assert.Matches("Partner1  at [^ ]+ [^ ]+ [^ ]+  " + partners, g.Look);
    }

    [Fact]
    public void BackToGunControlBringsTheControlsBack()
    {
        var g = new Game().Play(0);
        // The switch back is ignored while the C4 button is held and works once it is released.
        g.Do("move Player 10 0 50", "wait 0.1", "click btnC4Ready", "send GamePlay C4buttonDown", "click btnChangeToGunControll");
        Assert.Contains("Weapons  C4 in hand", g.Look);
        g.Do("send GamePlay C4buttonUp", "click btnChangeToGunControll");
        Assert.Contains("controls Move Look Fire Reload Jump Crouch Grenade Switch", g.Look);
        Assert.Contains("Weapons  gun in hand", g.Look);
        Assert.Contains("btnC4Ready", g.Look);
        g.Do("move Player 10 0 0");
        Assert.DoesNotContain("btnC4Ready", g.Look);
    }

    [Fact]
    public void CoinBoxSplashesAndTheAnimationHidesIt()
    {
        var g = new Game().Play(0);
        g.Do("set GlobalConstant.coinsBoxTrigger true");
        Assert.Contains("CoinsAdded  \"+1000\"", g.Look);
        g.Do("send CoinSplash EventAnimation");
        Assert.DoesNotContain("CoinSplash", g.Look);
    }

    [Fact]
    public void RecoveryPanelsRestoreHealthAndGrenades()
    {
        var g = new Game().Play(0);
        // Low health with isNearToDie pauses the game on RecoverHealth; a watched video gives 100
        // health and resumes, and a second isNearToDie does not bring the offer back.
        g.Do("set GlobalConstant.playerHealth 10", "set GlobalConstant.isNearToDie true");
        Assert.Contains("RecoverHealth", g.Look);
        Assert.Contains("time x0", g.Look);
        g.Do("click btnWatchVideoHealth");
        Assert.DoesNotContain("RecoverHealth", g.Look);
        Assert.Contains("time x1", g.Look);
        Assert.Equal(100f, g.Get("GlobalConstant", "playerHealth"));
        g.Do("set GlobalConstant.isNearToDie true");
        Assert.DoesNotContain("RecoverHealth", g.Look);
        g.Do("set GlobalConstant.numOfGarnadUsed 3", "set GlobalConstant.isGarnadeFinished true", "click btnNotNow");
        Assert.Contains("GrenadesUsed  \"3\"", g.Look);
        // btnNotNow keeps the 3 grenades used; a skipped ad leaves the panel up and only a
        // finished one resets the count to 0.
        g.Do("set GlobalConstant.isGarnadeFinished true", "set Advertisement.result Skipped", "click btnWatchVideoGranade");
        Assert.Contains("RecoverGrenades", g.Look);
        g.Do("set Advertisement.result Finished", "click btnWatchVideoGranade");
        Assert.Contains("GrenadesUsed  \"0\"", g.Look);
        Assert.DoesNotContain("RecoverGrenades", g.Look);
    }

    [Fact]
    public void VoiceHintsCycleEveryTwelveSecondsAndFallSilentWhenPlayStops()
    {
        var g = new Game().Play(0);
        g.Do("wait 2.8");
        Assert.Contains("\nInstructions\n", g.Look);
        string heard = "";
        // Samples come at about 3, 15, 27, 39 and 51 seconds into play, so three hints must repeat
        // in turn every 12 seconds; pausing then mutes the one playing.
        for (int i = 0; i < 5; i++) heard += g.Do(i == 0 ? "wait 0.2" : "wait 12", "look").Split("Instructions  sound ")[1].Split('\n')[0] + " ";
        Assert.Equal("hint-kill hint-charges hint-partners hint-kill hint-charges ", heard);
        g.Do("click btnPasue");
        Assert.Contains("Instructions  sound hint-charges (muted)", g.Look);
    }

    [Fact]
    public void HelicopterSpawnsEachEntryUpToItsCount()
    {
        var g = new Game().Play(0);
        Assert.DoesNotContain("Soldier", g.Do("move Player 0 20 100", "look"));
        // The player at the drop point spawns nothing; four passes of the helicopter leave only 3
        // soldiers on the ground below it.
        for (int i = 0; i < 4; i++) g.Do("move Helicopter 0 20 100", "move Helicopter 0 20 200");
        Assert.Equal(3, g.Look.Split("Soldier(Clone)  at (0.0, 0.0, 100.0)").Length - 1);
    }

    [Fact]
    public void ParachuteLandsAndTheEnemyTakesOver()
    {
        var g = new Game().Play(0);
        g.Do("move Parachute 0 0 0");
        // The enemy's navigation and AI stay off while the parachute hangs, even at (0, 0, 0), and
        // take over where it lands at (50, 0.5, 50).
        Assert.Contains("Enemy  NavMeshAgent off  AI off", g.Look);
        g.Do("move Parachute 50 0.5 50");
        Assert.DoesNotContain("Parachute", g.Look);
        Assert.Contains("\nEnemy  at (50.0, 0.5, 50.0)  follows player\n", g.Look);
    }

    [Fact]
    public void TapExplodesTheObjectUnderIt()
    {
        var g = new Game().Play(0);
        // Only the tap at 700, 240 is over the barrel; the one at 500, 240 leaves it.
        g.Do("tap 500 240");
        Assert.Contains("Barrel", g.Look);
        g.Do("tap 700 240");
        Assert.DoesNotContain("Barrel", g.Look);
    }

    [Fact]
    public void TiltSliderLabelReloadAndTimedDestruction()
    {
        var g = new Game();
        g.Do("mouse 800 480", "wait 2");
        Assert.Contains("Background  rot(-0.026, 0.044, 0.001, 0.999)", g.Look);
        g.Do("click btnSetting", "slide SoundSlider 0.456");
        // 0.456 is shown as a whole-number percentage: 45.6 rounds to 46%.
        Assert.Contains("VolumeLabel  \"46%\"", g.Look);
        g.Do("click btnBackMenu");
        g.Play(0).Do("set GlobalConstant.coinsBoxTrigger true", "send FadeOverlay FadeCompleted", "key R", "wait 0.1");
        Assert.DoesNotContain("CoinSplash", g.Look);
        Assert.Contains("FadeOverlay", g.Look);
        g.Do("send FadeOverlay FadeCompleted", "click Reload", "wait 4.8");
        Assert.Contains("FadeOverlay", g.Look);
        Assert.Contains("Smoke", g.Look);
        g.Do("wait 0.3");
        // The smoke is expected to last between 4.8 and 5.1 seconds after the reload.
        Assert.DoesNotContain("Smoke", g.Look);
    }

    [Fact]
    public void ProgressSurvivesARestartAndDeleteDataClearsOnlyProgress()
    {
        string home = Path.Combine(Path.GetTempPath(), "fps-shooter-home-" + Guid.NewGuid().ToString("N"));
        // On Linux, .NET takes LocalApplicationData from XDG_DATA_HOME, so the stub's per-user
        // prefs file lands in a temporary folder that the finally block removes.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        try
        {
            var g = new Game(userFile: true);
            g.Call("GameData", "SetCoins", 700);
            g.Do("click btnSetting", "slide SoundSlider 0.5", "click btnBackMenu", "click btnFreeCoins", "click watc2");
            g.Do("click btnCancel", "click btnPlay", "click Gun1Btn", "click btnBuy");
            Assert.True(File.Exists(Path.Combine(home, "fps-shooter", "prefs.txt")));
            g = new Game(restart: true, userFile: true);
            g.Do("click btnPlay", "click Gun1Btn");
            // 700 coins less 500 for Gun1 leave 200 after the restart.
            Assert.Contains("Coins  \"200\"", g.Look);
            Assert.Contains("btnSelect", g.Look);
            g.Call("GameData", "DeleteData");
            g = new Game(restart: true, userFile: true);
            g.Do("click btnPlay", "click Gun1Btn");
            // DeleteData clears coins and purchases but keeps the volume and the watc2 count of 1.
            Assert.Contains("Coins  \"0\"", g.Look);
            Assert.Contains("btnBuy", g.Look);
            Assert.Contains("volume 0.5", g.Look);
            Assert.Equal(1, g.Call("GameData", "GetWatchVideo2"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }
    }
}
