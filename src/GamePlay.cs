/*
 * Runs one mission's HUD and rules. Start resets the shared GlobalConstant statics, and each
 * Update reads those statics, written by trigger and weapon scripts, to drive the charge
 * countdown, the kill and charge counters, the recovery panels and the win or loss panels.
 * Planting a charge takes two steps: the ready button in BtnClick locks the touch controls and
 * arms the weapon, then holding the activation button (C4buttonDown/Up) lets the PlayText
 * coroutine type the code before the charge spawns and a 15-second countdown starts. Pause, retry,
 * next-level and rewarded-ad buttons all route through BtnClick by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// gameOn is shown during play and hidden by pause, success and game-over; the two recover
    /// panels freeze the game through Time.timeScale until a button dismisses them.
    /// </summary>
    public GameObject gameOn, pauseMenu, gameOver, gameSuccess, recoverHealthPannel, recoverGarnadePannel, c4ReadyBtn, c4ActivationBtn;

    public Text garnadText;
    private FPSPlayer FPSPlayerComponent;
	private InputControl inputController;
	private PlayerWeapons playerWeapons;

	private InputControl input; 
	public GameObject playerUI;

	private LevelLoadFade levelLoadFadeRef;
    public TextMesh txt; // TextMesh UI
    /// <summary>
    /// Digits typed out by PlayText, picked once per scene load from numberList in Start.
    /// </summary>
    private string c4Code;
    public GameObject C4Model;
    public AudioClip typeSoundClip;
    public AudioSource audioSourceType;

    public Animator anim;
    //timer
    public Text timerText;
    public GameObject TimerObj;

    public Text totalKillText, targetKillText, totalC4Text, targetC4Text;
    public GameObject[] C4PointList;
    public GameObject[] Walls;

    /// <summary>
    /// Ten fixed nine-character codes; at 0.3 s per character, typing one takes 2.7 s of holding
    /// the activation button.
    /// </summary>
    private string[] numberList = { "243678091", "443778091", "573678094", "743678080", "843678088", "554367800", "943698099", "113618011", "343673031", "044678090" };

    public GameObject btnChangeToGunControll;

    public TouchController touchController;
    private SoundManager soundmanager;
    private int recoverhealthCount;
    public Slider senstivity;
    /// <summary>
    /// isStarttext marks that PlayText is running, so Update starts it only once per hold;
    /// switchControll is false while the charge button is held, and that makes
    /// btnChangeToGunControll do nothing.
    /// </summary>
    bool isStarttext,switchControll = true;
    [HideInInspector]
    public bool isExploded;
    private bool isPress;
    public GameObject coinsAddedSplash;
    // Use this for initialization
    void Start()
    {
        GlobalConstant.senstivity = GameData.Instance.GetSenstivty();
        timerText.text = GlobalConstant.C4DestroyTime + "";
        // Reaches the FPSPlayer through the main camera's CameraControl, so the scene needs a
        // camera tagged MainCamera that carries that component.
        FPSPlayerComponent = Camera.main.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
        playerWeapons = UnityEngine.Object.FindObjectOfType<PlayerWeapons>();
        input = UnityEngine.Object.FindObjectOfType<InputControl>();
        c4Code = numberList[Random.Range(0, numberList.Length)];
        txt.text = "";
        // Statics outlive scene loads, so without these resets a retry or next-level reload would
        // carry over the last run's kills, charges, countdown and flags.
        GlobalConstant.C4Exlosion = false;
        GlobalConstant.C4DestroyTime = 0;
        GlobalConstant.totalKill = 0;
        GlobalConstant.totalc4exploded = 0;
        GlobalConstant.isGameOver = false;
        GlobalConstant.isSuccess = false;
        GlobalConstant.isPause = false;
        GlobalConstant.isPartnerAIActive = false;
        GlobalConstant.isPartnerDie = false;
        GlobalConstant.deathCountPartner = 0;
        GlobalConstant.isInC4State = false;

        soundmanager = UnityEngine.Object.FindObjectOfType<SoundManager>();
        isRun = false;
        // Lets the health-recovery panel appear once per run (see Update).
        recoverhealthCount = 0;
        gameOn.SetActive(true);
        GlobalConstant.isNearToDie = false;
        recoverHealthPannel.SetActive(false);
        recoverGarnadePannel.SetActive(false);
        // timeScale persists across scene loads, and pause and the recovery panels set it to 0, so
        // this line starts the new run at normal speed.
        Time.timeScale = 1;
        // The slider shows the saved sensitivity; while paused, Update copies slider changes back
        // to GlobalConstant.senstivity.
        senstivity.value = GlobalConstant.senstivity;
    }
    /// <summary>
    /// isRun and isRunSuccess make the game-over invoke and the coin payout happen once per run;
    /// coins accumulates pickup rewards and is banked only on success.
    /// </summary>
    bool isRun,isRunSuccess;
    int coins;
    /// <summary>
    /// Called through ScoreFlashOff from the splash animation's event, hiding the coin splash when
    /// it finishes.
    /// </summary>
    public void AnimEventCoinsSplash()
    {
        coinsAddedSplash.SetActive(false);
    }
    /// <summary>
    /// Shows the win panel unless the player has already lost. Update can schedule this several
    /// times in the 2 s before isSuccess is set, so isRunSuccess makes sure the coins collected
    /// this run (two boxes give 2000) are added to the saved total only once.
    /// </summary>
    private void GameSuccessPannel()
    {
        if (!GlobalConstant.isGameOver)
        {
            GlobalConstant.isSuccess = true;
            gameSuccess.SetActive(true);
            playerUI.SetActive(false);
            gameOn.SetActive(false);
            if (!isRunSuccess)
            {
                isRunSuccess = true;
                GameData.Instance.SetCoins(GameData.Instance.GetCoins() + coins);
            }
        }
    }
    /// <summary>
    /// Invoked 2 s after isGameOver is first seen; it also hides both C4 buttons and the
    /// gun-control button so none can be pressed behind the panel.
    /// </summary>
    private void GameOverPannel()
    {
        gameOver.SetActive(true);
        playerUI.SetActive(false);
        gameOn.SetActive(false);
        c4ReadyBtn.SetActive(false);
        c4ActivationBtn.SetActive(false);
        btnChangeToGunControll.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // This check sits above the early return below, so it still runs once isGameOver is set;
        // isRun limits it to a single scheduled panel.
        if (GlobalConstant.isGameOver && !isRun)
        {
            isRun = true;
           
            Invoke("GameOverPannel", 2);
        }
        if (GlobalConstant.isPause)
        {
            // Copies the slider every frame while paused; the value is saved to GameData only when
            // resume, retry or main menu is pressed.
            GlobalConstant.senstivity = senstivity.value;
        }
        if (!GlobalConstant.isPause)
        {
            // Countdown: PlayText sets C4DestroyTime to 15, and this block ticks it down in scaled
            // time, showing whole seconds (F0 rounds, so 14.6 shows as 15).
            if (GlobalConstant.C4DestroyTime > 0f)
            {
                timerText.text = GlobalConstant.C4DestroyTime.ToString("F0");
                GlobalConstant.C4DestroyTime -= Time.deltaTime;
                GlobalConstant.C4Exlosion = false;
                isExploded = true;
            }
            else if (isExploded)
            {
                print("ISFuckingcallig");

                // Explosion frame, after the time has run out. c4pointId comes from the
                // TargetPlace the player last stood in and indexes both C4PointList and Walls, so
                // the two arrays must line up by id. Making the wall's child rigidbodies
                // non-kinematic hands them to physics, and isPartnerAIActive is what LevelHandler
                // reads to stop the partners following on levels 0 and 2.
                isExploded = false;
                TimerObj.SetActive(false);
                GlobalConstant.C4Exlosion = true;
                GlobalConstant.totalc4exploded = GlobalConstant.totalc4exploded + 1;
                C4PointList[GlobalConstant.c4pointId].SetActive(false);
                GlobalConstant.isInC4State = false;
                GlobalConstant.isPartnerAIActive = true;
                Rigidbody[] rb = Walls[GlobalConstant.c4pointId].GetComponentsInChildren<Rigidbody>();
                foreach (Rigidbody r in rb)
                {
                    r.isKinematic = false;
                }

            }
        }
        // Below this point nothing runs once the run has ended or while it is paused: pickups,
        // recovery panels, counters, the win check and C4 input all stop.
        if (GlobalConstant.isSuccess || GlobalConstant.isGameOver || GlobalConstant.isPause)
        {
            return;
        }
        // The flag is cleared at once, so each coin-box trigger pays 1000 only one time.
        if (GlobalConstant.coinsBoxTrigger)
        {
            GlobalConstant.coinsBoxTrigger = false;
            coinsAddedSplash.SetActive(true);
            coins += 1000;
        }
        // Only the first near-death in a run opens the health panel; time stays frozen until a
        // panel button restores timeScale.
        if (GlobalConstant.isNearToDie && recoverhealthCount == 0)
        {
            recoverhealthCount = 1;
            GlobalConstant.isNearToDie = false;
            recoverHealthPannel.SetActive(true);
            Time.timeScale = 0;

        }
        // Shown every time the grenades run out, unlike the health panel, which is limited to once
        // per run.
        if (GlobalConstant.isGarnadeFinished)
        {
            GlobalConstant.isGarnadeFinished = false;
            recoverGarnadePannel.SetActive(true);
            Time.timeScale = 0;

        }
        totalKillText.text = GlobalConstant.totalKill + "";
        targetKillText.text = GlobalConstant.targetKill + "";
        totalC4Text.text = GlobalConstant.totalc4exploded + "";
        targetC4Text.text = GlobalConstant.targetc4exploded + "";
        // Win check. The unlock advances only when the saved value is exactly one past the current
        // level: playing level 2 with UnlockLevel 3 stores 4, and on the next frame 4 no longer
        // matches, so the value does not climb again. Replaying an older level unlocks nothing.
        if (GlobalConstant.totalKill >= GlobalConstant.targetKill && !GlobalConstant.isGameOver)
        {
            Invoke("GameSuccessPannel", 2);
            int LevelUnlock = PlayerPrefs.GetInt("UnlockLevel", 1);
            if (LevelUnlock == GlobalConstant.selectedlevel + 1)
            {
                PlayerPrefs.SetInt("UnlockLevel", LevelUnlock + 1);
            }
        }

        garnadText.text = GlobalConstant.numOfGarnadUsed + "";


        // While the activation button is held and no charge is armed at this point, the C4
        // animation runs and PlayText starts once. Releasing early stops the coroutine and clears
        // the text, so the next hold types the code from the start.
        if (isClickOnC4)
        {
            switchControll = false;

            if (!GlobalConstant.isC4buttonPress)
            {
                playerWeapons.C4anim.SetBool("Start", true);

                if (!isStarttext)
                {
                    playerWeapons.C4On();
                    isStarttext = true;
                    StartCoroutine("PlayText");
                }

            }


        }

        else
        {
            switchControll = true;
            playerWeapons.C4anim.SetBool("Start", false);

            if (isStarttext)
            {
                isStarttext = false;
                StopCoroutine("PlayText");
            }
            txt.text = "";
        }

    }

    //C4 bomb

    IEnumerator PlayText()
    {
        // Types the code one character every 0.3 s with a key sound. It then drops the charge at
        // the Player-tagged object's position, starts the 15 s countdown that Update runs, and
        // re-enables the sticks and zones that btnC4Ready turned off. Setting isC4buttonPress
        // keeps Update from restarting this until a TargetPlace clears it.
        foreach (char c in c4Code)
        {
            txt.text += c;
            audioSourceType.clip = typeSoundClip;
            audioSourceType.Play();
            yield return new WaitForSeconds(0.3f);
        }
        c4ReadyBtn.SetActive(false);
        anim.SetBool("IsDrop", true);
        c4ActivationBtn.SetActive(false);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Instantiate(C4Model, player.transform.position, Quaternion.identity);
        playerWeapons.C4Off();
        TimerObj.SetActive(true);
        // Clearing isClickOnC4 sends the next Update down the released path, which resets
        // isStarttext and the typed text even if the button is still held.
        isClickOnC4 = false;
        GlobalConstant.C4DestroyTime = 15;
        GlobalConstant.isC4buttonPress = true;
        c4ActivationBtn.SetActive(false);
        btnChangeToGunControll.SetActive(false);

        touchController.sticks[0].disableGui = false;
        touchController.touchZones[1].disableGui = false;
        touchController.touchZones[2].disableGui = false;
        touchController.touchZones[3].disableGui = false;
        touchController.touchZones[4].disableGui = false;
        touchController.touchZones[5].disableGui = false;
        touchController.touchZones[6].disableGui = false;
        touchController.sticks[0].enableGetAxis= true;
        touchController.touchZones[1].enableGetButton = true;
        touchController.touchZones[2].enableGetButton = true;
        touchController.touchZones[3].enableGetButton = true;
        touchController.touchZones[4].enableGetButton = true;
        touchController.touchZones[5].enableGetButton = true;
        touchController.touchZones[6].enableGetButton = true;
    }
    bool isClickOnC4;
    /// <summary>
    /// Wired to the activation button's press and release; Update polls the flag instead of acting
    /// here.
    /// </summary>
    public void C4buttonUp()
    {
        isClickOnC4 = false;
    }

    public void C4buttonDown()
    {
        isClickOnC4 = true;
    }

    /// <summary>
    /// One handler for every HUD button, chosen by the name string the button passes; an unknown
    /// name does nothing.
    /// </summary>
    public void BtnClick(string name)
    {
        switch (name)
        {
            case "btnPasue":
                // A timeScale of 0 also halts physics, Invoke timers and the WaitForSeconds delays
                // in PlayText.
                Time.timeScale = 0;
                pauseMenu.SetActive(true);
                gameOn.SetActive(false);
                soundmanager.btnClickSound();
                GlobalConstant.isPause = true;
                break;
            case "btnResume":
                Time.timeScale = 1;
                pauseMenu.SetActive(false);
                gameOn.SetActive(true);
                soundmanager.btnClickSound();
                GlobalConstant.isPause = false;
                GameData.Instance.SetSenstivty(GlobalConstant.senstivity);
                break;
            case "btnRetry":
                Time.timeScale = 1;
                // Reloading the active scene runs Start again, which resets all GlobalConstant
                // state for the retry.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                soundmanager.btnClickSound();
                GlobalConstant.isPause = false;
                GameData.Instance.SetSenstivty(GlobalConstant.senstivity);
                break;
            case "btnMainMenu":
                Time.timeScale = 1;
                Application.LoadLevel("FPS_Menu");
                soundmanager.btnClickSound();
                GlobalConstant.isPause = false;
                GameData.Instance.SetSenstivty(GlobalConstant.senstivity);
                break;
            case "btnNext":
                // The level index goes up before the reload, so LevelHandler.OnEnable in the fresh
                // scene picks up the next level's spawn points and targets.
                GlobalConstant.selectedlevel += 1;
                Application.LoadLevel(Application.loadedLevel);
                soundmanager.btnClickSound();
                GlobalConstant.isPause = false;

                break;
            case "btnC4Ready":

                // Locks the player in place while arming: the first stick and touch zones 1 to 6
                // stop drawing and stop feeding input. isInC4State also keeps TargetPlace from
                // showing the C4 button again.
                touchController.sticks[0].disableGui = true;
                touchController.touchZones[1].disableGui = true;
                touchController.touchZones[2].disableGui = true;
                touchController.touchZones[3].disableGui = true;
                touchController.touchZones[4].disableGui = true;
                touchController.touchZones[5].disableGui = true;
                touchController.touchZones[6].disableGui = true;
                touchController.sticks[0].enableGetAxis = false;
                touchController.touchZones[1].enableGetButton = false;
                touchController.touchZones[2].enableGetButton = false;
                touchController.touchZones[3].enableGetButton = false;
                touchController.touchZones[4].enableGetButton = false;
                touchController.touchZones[5].enableGetButton = false;
                touchController.touchZones[6].enableGetButton = false;

                c4ActivationBtn.SetActive(true);
                c4ReadyBtn.SetActive(false);
                GlobalConstant.isInC4State = true;
                soundmanager.btnClickSound();
                playerWeapons.C4On();
                break;
            case "btnChangeToGunControll":
                // Backs out of arming without planting and restores the controls that btnC4Ready
                // disabled; ignored while the activation button is held (switchControll false).
                if (switchControll)
                {
                    GlobalConstant.isInC4State = false;
                    c4ActivationBtn.SetActive(false);
                    playerWeapons.C4Off();
                    btnChangeToGunControll.SetActive(false);
                    touchController.sticks[0].disableGui = false;
                    touchController.touchZones[1].disableGui = false;
                    touchController.touchZones[2].disableGui = false;
                    touchController.touchZones[3].disableGui = false;
                    touchController.touchZones[4].disableGui = false;
                    touchController.touchZones[5].disableGui = false;
                    touchController.touchZones[6].disableGui = false;
                    touchController.sticks[0].enableGetAxis = true;
                    touchController.touchZones[1].enableGetButton = true;
                    touchController.touchZones[2].enableGetButton = true;
                    touchController.touchZones[3].enableGetButton = true;
                    touchController.touchZones[4].enableGetButton = true;
                    touchController.touchZones[5].enableGetButton = true;
                    touchController.touchZones[6].enableGetButton = true;
                    soundmanager.btnClickSound();
                }
                break;
            case "btnWatchVideoHealth":
                // The health and grenade buttons differ only in the watchVideo value, 5 or 6, set
                // before an ad is requested.
                GlobalConstant.watchVideo = 5;
                ShowRewardedAd();
                break;
            case "btnWatchVideoGranade":
                GlobalConstant.watchVideo = 6;
                ShowRewardedAd();
                break;
            // Dismisses either recovery panel and unfreezes time without a reward.
            case "btnNotNow":
                recoverHealthPannel.SetActive(false);
                recoverGarnadePannel.SetActive(false);
                Time.timeScale = 1;
                GlobalConstant.isPause = false;
                break;
        }
    }

    /// <summary>
    /// Tries Unity Ads first, then AppLovin, then Vungle, and shows at most one ad; if none is
    /// ready, nothing happens and the recovery panel stays open with time frozen. Only the Unity
    /// Ads path reports back through HandleShowResult, and the Vungle path also mutes all audio
    /// through AudioListener.volume.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            AudioListener.volume = 0;
        }
    }

    /// <summary>
    /// Only a finished ad calls Data.RewardedAdWatched; skipped and failed results are logged and
    /// grant nothing.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Data.RewardedAdWatched();
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
