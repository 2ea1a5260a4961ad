/*
 * Shows the kill and bomb targets for the level in GlobalConstant.selectedlevel and flashes the Go
 * button with a random colour about every 0.3 seconds. Pressing Go starts loading the GamePlay
 * scene asynchronously. objective needs an entry for every index selectedlevel can take, including
 * 0 before any level is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionObjective : MonoBehaviour
{
    [System.Serializable]
    public class missionObjectiveDetail
    {
        public int TotalKill;
        public int plantBomb;
    }

    public Text missionText,PlantBombText;
    public MissionObjective.missionObjectiveDetail[] objective;
    public GameObject levelMenu;
    SoundManager soundmanager;
    public Image btnGo;
    float timer;

    public GameObject loadingScreen;

   
    void OnEnable()
    {
        soundmanager = FindObjectOfType<SoundManager>();
    }

    public void Update()
    {
        missionText.text = objective[GlobalConstant.selectedlevel].TotalKill + "";
        PlantBombText.text = objective[GlobalConstant.selectedlevel].plantBomb + "";
        timer +=Time.deltaTime;
        if(timer>.3f)
        {
            timer = 0;
            btnGo.color = UnityEngine.Random.ColorHSV();
        }
        
    }

    public void BtnGO()
    {
       
        // The returned load operation is not kept, so loadingScreen stays up until the new scene
        // replaces this one.
        Application.LoadLevelAsync("GamePlay");
        soundmanager.btnGOSound();
        loadingScreen.SetActive(true);
    }
    public void BtnBack()
    {
        levelMenu.SetActive(true);
        this.gameObject.SetActive(false);
        soundmanager.btnClickSound();
    }
}
