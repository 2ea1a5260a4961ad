// Stand-in for PlayerPrefsX, the PlayerPrefs helper for arrays: an int array kept as one
// comma-separated string.
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string saved = PlayerPrefs.GetString(key, null);
        if (saved == null) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        return saved == "" ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
    }

    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }
}
