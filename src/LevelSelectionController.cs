/*
 * Drives the level-select panel. Start unlocks the first UnlockLevel buttons (default 1), and
 * clicking a level records it in GlobalConstant and opens the mission objective panel. Level 3 is
 * gated on GameData.GetGuns() being at least 6. Otherwise a popup offers Continue, which goes on
 * to level 3 anyway, or a return to gun selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionController : MonoBehaviour
{


    public Button[] levelButtons;
    public GameObject[] locksImg;
    int unlocklevel;
    public GameObject missionObjective;
    int currentlevel;
    public GameObject weaponMenu, PopUp;
    SoundManager soundmanager;

    // Use this for initialization
    void Start()
    {

        currentlevel = PlayerPrefs.GetInt("selectedlevel", 1);

        unlocklevel = PlayerPrefs.GetInt("UnlockLevel", 1);
        UnlockLevel();
        soundmanager = FindObjectOfType<SoundManager>();
    }

    private void UnlockLevel()
    {
        unlocklevel = PlayerPrefs.GetInt("UnlockLevel", 1);
        // Covers indices 0 to unlocklevel-1, e.g. UnlockLevel 3 enables buttons 0, 1 and 2; both
        // arrays need at least that many entries or indexing throws.
        for (int i = 0; i <= unlocklevel - 1; i++)
        {
            levelButtons[i].interactable = true;
            locksImg[i].SetActive(false);
        }
    }

    public void levelBtnClick(int levelnum)
    {
        if(levelnum==3 && GameData.Instance.GetGuns()<6)
        {
            PopUp.SetActive(true);
        }
        else
        {
            missionObjective.SetActive(true);
            GlobalConstant.currentLevel = levelnum;
            GlobalConstant.selectedlevel = levelnum;
            soundmanager.btnClickSound();
        }
       
    }

    public void BtnBack()
    {
        weaponMenu.SetActive(true);
        this.gameObject.SetActive(false);
        soundmanager.btnClickSound();

    }

    public void Continue()
    {
        PopUp.SetActive(false);
        missionObjective.SetActive(true);
        GlobalConstant.currentLevel = 3;
        GlobalConstant.selectedlevel = 3;
        soundmanager.btnClickSound();
    }
    public void BackToGunSelection()
    {
        PopUp.SetActive(false);
        weaponMenu.SetActive(true);
        this.gameObject.SetActive(false);
        soundmanager.btnClickSound();

    }

}
