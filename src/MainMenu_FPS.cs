/*
 * Routes main-menu clicks, identified by a string name, to panel switches, store links, quitting
 * and an in-app purchase. Start loads the saved volume into the slider, finds SoundManager and the
 * object named MyIAPManager, and keeps the screen from sleeping. Update copies the slider into
 * AudioListener.volume every frame, so moving the slider changes loudness at once. The value is
 * saved to GameData only when btnBackMenu is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu_FPS : MonoBehaviour
{

    public GameObject weaponPannel, settingPannel, firstMenu, watchVideoPannel,quitPannel;
    public Store store;
    public Slider soundSlider;
    MyIAPManager inAppScript;
    SoundManager soundManager;
    // Use this for initialization
    void Start()
    {
        soundSlider.value = GameData.Instance.GetVolum();
        soundManager = GameObject.FindObjectOfType<SoundManager>();
        // GameObject.Find needs an active object named exactly "MyIAPManager"; if none exists,
        // GetComponent is called on null and Start throws.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void BtnClick(string name)
    {
     
        // An unrecognised name matches no case and does nothing, so the button names set in the
        // scene must match these strings exactly.
        switch (name)
        {
            case "btnPlay":
                firstMenu.SetActive(false);
                weaponPannel.SetActive(true);
                store.ResetItem();
                soundManager.btnClickSound();
                break;
            case "btnSetting":
                firstMenu.SetActive(false);
                settingPannel.SetActive(true);
                // Reloads the stored volume, so slider moves since the last btnBackMenu are
                // replaced by the saved value when settings open.
                soundSlider.value = GameData.Instance.GetVolum();
                soundManager.btnClickSound();
                break;
            case "btnRateUs":
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                soundManager.btnClickSound();
                break;
            case "btnMore":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
                soundManager.btnClickSound();
                break;
            case "btnFreeCoins":
                firstMenu.SetActive(false);
                watchVideoPannel.SetActive(true);
                soundManager.btnClickSound();
                break;
            case "btnQuit":
                firstMenu.SetActive(false);
                quitPannel.SetActive(true);
                soundManager.btnClickSound();
                break;
            case "btnNo":
                firstMenu.SetActive(true);
                quitPannel.SetActive(false);
                soundManager.btnClickSound();
                break;
            case "btnYes":
                Application.Quit();
                soundManager.btnClickSound();
                break;
            case "btnBackMenu":
                settingPannel.SetActive(false);
                weaponPannel.SetActive(false);
                firstMenu.SetActive(true);
                GameData.Instance.SetVolum(soundSlider.value);
                soundManager.btnClickSound();
                break;
            case "btnRemoveAds":
                // Buys the product whose ID is at index 4 of MyIAPManager.purchaseIDController,
                // passing 0 as the second argument.
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[4].purchaseID, 0);
                soundManager.btnClickSound();
                break;
        }
    }

    void Update()
    {
       
        AudioListener.volume = soundSlider.value;
    }
   
}
