/// <summary>
/// The Vungle placement and whether the ad it plays is a rewarded one.
/// </summary>
public static class VungleScript
{
    public static string vunglePlacementID = "REWARDED-0000000";
    public static bool rewardedAd;
}
