using UnityEngine;

/// <summary>
/// Reads and writes player progress and settings in PlayerPrefs, one key per value.
/// </summary>
public class GameData : MonoBehaviour
{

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
        int coins = PlayerPrefs.GetInt("coins", 0);
        return coins;
    }

    public void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
    }

    public int GetPlayer()
    {
        int player = PlayerPrefs.GetInt("Player",0);
        return player;
    }
    public int GetCurrentGunIndex()
    {
        // With no saved choice, gun 1 is current.
        int gunIndex = PlayerPrefs.GetInt("currentGun", 1);
        return gunIndex;
    }
    public void SetCurrentGunIndex(int gunIdex)
    {
        PlayerPrefs.SetInt("currentGun", gunIdex);
    }

    public void SetPlayer(int playerIndex)
    {
        PlayerPrefs.SetInt("Player", playerIndex);
    }

    public int GetGuns()
    {
        // Returns -1 when nothing is saved; level 3 checks this against 6.
        int guns = PlayerPrefs.GetInt("Guns",-1);
        return guns;
    }

    public void SetGuns(int GunIndex)
    {
        PlayerPrefs.SetInt("Guns", GunIndex);
    }

    /// <summary>
    /// Clears only progress: coins, guns, purchased items and ammo. Player, settings, tutorial and
    /// video counters stay.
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
        // "purchaseItem" is a different key from the "PurchasedItem" array below.
        int purchasePlayer = PlayerPrefs.GetInt("purchaseItem",0);
        return purchasePlayer;
    }

    public void SetPurchasedPlayer(int itemId)
    {
        PlayerPrefs.SetInt("purchaseItem", itemId);
    }
    public int[] GetPurchaseItemList()
    {
        int[] getitems = PlayerPrefsX.GetIntArray("PurchasedItem", 0, 1);
        return getitems;
    }
    public void SetPurchasedItemList(int[] items)
    {
        PlayerPrefsX.SetIntArray("PurchasedItem",items);
    }
    public int getAmmo()
    {
        int ammo = PlayerPrefs.GetInt("Ammo", 0);
        return ammo;
    }
    public void SetAmmo(int ammo)
    {
        PlayerPrefs.SetInt("Ammo",ammo);
    }
    public int GetWatchVideo1()
    {
        int num = PlayerPrefs.GetInt("GetWatchVideo1", 0);
        return num;
    }
    public int GetWatchVideo2()
    {
        int num = PlayerPrefs.GetInt("GetWatchVideo2", 0);
        return num;
    }
    public int GetWatchVideo3()
    {
        int num = PlayerPrefs.GetInt("GetWatchVideo3", 0);
        return num;
    }
    public int GetWatchVideo4()
    {
        int num = PlayerPrefs.GetInt("GetWatchVideo4", 0);
        return num;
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
    public int GetFirestTimeRun()
    {
        int num = PlayerPrefs.GetInt("isFirstTimeRun", 0);
        return num;
    }

    public void SetFirstTimeRun(int value)
    {
        PlayerPrefs.SetInt("isFirstTimeRun", value);
    }
    public int GetToutial()
    {
        int num = PlayerPrefs.GetInt("Toturial", 0);
        return num;

    }
    public void SetToutial(int num)
    {
        PlayerPrefs.SetInt("Toturial", num);

    }

    public int GetGraphicLevel()
    {
        int num = PlayerPrefs.GetInt("GraphicSetting", 0);
        return num;
    }
    public void SetGraphicLevel(int num)
    {
        PlayerPrefs.SetInt("GraphicSetting", num);
    }

    public float GetVolum()
    {
        float f = PlayerPrefs.GetFloat("SoundVolume", 1f);
        return f;
    }

    public void SetVolum(float num)
    {
        PlayerPrefs.SetFloat("SoundVolume", num);
    }

    public float GetSenstivty()
    {
        // Default 3 matches the starting value of GlobalConstant.senstivity.
        float num = PlayerPrefs.GetFloat("senstivity", 3f);
        return num;
    }
    public void SetSenstivty(float value)
    {
        PlayerPrefs.SetFloat("senstivity", value);
    }
}
