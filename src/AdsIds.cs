using UnityEngine;

public static class AdsIds
{
    /// <summary>
    /// This app's store address, the one btnRateUs opens. A promotion slot that links here is not
    /// shown.
    /// </summary>
    public static string appId = "https://play.google.com/store/apps/details?id=" + Application.identifier;
}
