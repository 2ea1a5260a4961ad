/*
 * Ties a UI Dropdown to the localization language. Start registers a change listener, then
 * restores the saved index from the "Language" key. Each change saves the index and sets
 * LocalizationManager.CurrentLanguage to the matching enum name.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class LanguageDDController : MonoBehaviour
{
    public enum Language
    {
        English,
        Chinese,
        Japanese,
        Korean,
        Spanish
    }

    public Dropdown dropDown;
    int selectLanage;
    // Use this for initialization
    void Start()
    {

        dropDown.onValueChanged.AddListener(delegate
        {
            setlangauge(dropDown);


        });

        selectLanage = PlayerPrefs.GetInt("Language",0);

        // The listener is added first, so setting value here fires it and reapplies the saved
        // language, but only when the saved index differs from the dropdown's current value.
        dropDown.value = selectLanage;

    }

    public void setlangauge(Dropdown change)
    {
        // Dropdown options must follow the enum order; an index above 4 matches no case and
        // changes nothing. Language.Korean + "" yields "Korean".
        switch (change.value)
        {
            case 0:
                PlayerPrefs.SetInt("Language", 0);
                LocalizationManager.CurrentLanguage = Language.English+"";

                break;
            case 1:
                PlayerPrefs.SetInt("Language", 1);
                LocalizationManager.CurrentLanguage = Language.Chinese + "";
                break;
            case 2:
                PlayerPrefs.SetInt("Language", 2);
                LocalizationManager.CurrentLanguage = Language.Japanese + "";
                break;
            case 3:
                PlayerPrefs.SetInt("Language", 3);
                LocalizationManager.CurrentLanguage = Language.Korean + "";
                break;
            case 4:
                PlayerPrefs.SetInt("Language", 4);
                LocalizationManager.CurrentLanguage = Language.Spanish + "";
                break;


        }
    }



}
