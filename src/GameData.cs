/*
 * Wraps PlayerPrefs reads and writes for saved progress and settings behind one lazily created
 * static instance, so callers go through GameData.Instance instead of raw keys. Each getter
 * returns a fixed default when its key is absent, for example gun index 1, Guns -1, volume 1 and
 * sensitivity 3. No method here calls PlayerPrefs.Save, so writes reach disk only when Unity saves
 * PlayerPrefs on quit or other code calls Save. DeleteData clears just four keys and leaves
 * settings, tutorial and video flags in place.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{

    /// <summary>
    /// Assigned only inside the Instance getter, on first access, so every caller after that shares
    /// the same object.
    /// </summary>
    private static GameData instance;
    private GameData() { }
    public static GameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameData();
            }
            return instance;
        }
    }


    public int GetCoins()
    {
        // Stored under "coins", the key the rating reward adds to.
        return PlayerPrefs.GetInt("coins", 0);
    }

    public void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
    }

    public int GetPlayer()
    {
        return PlayerPrefs.GetInt("Player",0);
    }
    /// <summary>
    /// Defaults to 1, not 0, when no gun has been chosen yet.
    /// </summary>
    public int GetCurrentGunIndex()
    {
        return PlayerPrefs.GetInt("currentGun", 1);
    }
    public void SetCurrentGunIndex(int gunIdex)
    {
        PlayerPrefs.SetInt("currentGun", gunIdex);
    }

    public void SetPlayer(int playerIndex)
    {
        PlayerPrefs.SetInt("Player", playerIndex);
    }

    /// <summary>
    /// Returns -1 when nothing is stored; LevelSelectionController compares this value with 6 to
    /// decide whether level 3 needs its popup.
    /// </summary>
    public int GetGuns()
    {
        return PlayerPrefs.GetInt("Guns",-1);
    }

    public void SetGuns(int GunIndex)
    {
        PlayerPrefs.SetInt("Guns", GunIndex);
    }

    /// <summary>
    /// "PurchasedItem" here is the array key used by the item-list methods; the lowercase
    /// "purchaseItem" key used by the purchased-player methods is not deleted.
    /// </summary>
    public void DeleteData()
    {
        PlayerPrefs.DeleteKey("coins");
        PlayerPrefs.DeleteKey("Guns");
        PlayerPrefs.DeleteKey("PurchasedItem");
        PlayerPrefs.DeleteKey("Ammo");
    }
    public int GetPurchasedPlayer()
    {
        return PlayerPrefs.GetInt("purchaseItem",0);
    }

    public void SetPurchasedPlayer(int itemId)
    {
        PlayerPrefs.SetInt("purchaseItem", itemId);
    }
    public int[] GetPurchaseItemList()
    {
        // Stored through PlayerPrefsX under "PurchasedItem", the same key DeleteData removes.
        return PlayerPrefsX.GetIntArray("PurchasedItem", 0, 1);
    }
    public void SetPurchasedItemList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedItem",items);
    }
    public int getAmmo()
    {
        return PlayerPrefs.GetInt("Ammo", 0);
    }
    public void SetAmmo(int ammo)
    {
        PlayerPrefs.SetInt("Ammo",ammo);
    }
    /// <summary>
    /// Each of the four video slots has its own key with the "GetWatchVideo" prefix, and each reads
    /// as 0 until set.
    /// </summary>
    public int GetWatchVideo1()
    {
        return PlayerPrefs.GetInt("GetWatchVideo1", 0);
    }
    public int GetWatchVideo2()
    {
        return PlayerPrefs.GetInt("GetWatchVideo2", 0);
    }
    public int GetWatchVideo3()
    {
        return PlayerPrefs.GetInt("GetWatchVideo3", 0);
    }
    public int GetWatchVideo4()
    {
        return PlayerPrefs.GetInt("GetWatchVideo4", 0);
    }
    public void SetWatchVideo1(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo1", value);
    }
    public void SetWatchVideo2(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo2", value);
    }
    public void SetWatchVideo3(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo3", value);
    }
    public void SetWatchVideo4(int value)
    {
        PlayerPrefs.SetInt("GetWatchVideo4", value);
    }
    /// <summary>
    /// 0 is returned on a fresh install, before SetFirstTimeRun has stored anything.
    /// </summary>
    public int GetFirestTimeRun()
    {
        return PlayerPrefs.GetInt("isFirstTimeRun", 0);
    }

    public void SetFirstTimeRun(int value)
    {
        PlayerPrefs.SetInt("isFirstTimeRun", value);
    }
    public int GetToutial()
    {
        return PlayerPrefs.GetInt("Toturial", 0);

    }
    public void SetToutial(int num)
    {
        PlayerPrefs.SetInt("Toturial", num);

    }

    public int GetGraphicLevel()
    {
        return PlayerPrefs.GetInt("GraphicSetting", 0);
    }
    public void SetGraphicLevel(int num)
    {
        PlayerPrefs.SetInt("GraphicSetting", num);
    }

    /// <summary>
    /// The default of 1f is loaded into the menu slider, whose value then drives
    /// AudioListener.volume, so a fresh install plays at full volume.
    /// </summary>
    public float GetVolum()
    {
        return PlayerPrefs.GetFloat("SoundVolume", 1f);
    }

    public void SetVolum(float num)
    {
        PlayerPrefs.SetFloat("SoundVolume", num);
    }

    /// <summary>
    /// The default of 3f matches the starting value of GlobalConstant.senstivity.
    /// </summary>
    public float GetSenstivty()
    {
        return PlayerPrefs.GetFloat("senstivity", 3f);
    }
    public void SetSenstivty(float value)
    {
        PlayerPrefs.SetFloat("senstivity", value);
    }
}
