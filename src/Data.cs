using UnityEngine;

/// <summary>
/// Grants the reward of a finished rewarded ad. GlobalConstant.watchVideo names it: 1-4 the coin
/// store's video offers, 5 the player's health and 6 the grenades.
/// </summary>
public static class Data
{
    public static void RewardedAdWatched()
    {
        switch (GlobalConstant.watchVideo)
        {
            case 1:
                Object.FindObjectOfType<WatchVideoStore>().Watch1Success();
                break;
            case 2:
                Object.FindObjectOfType<WatchVideoStore>().Watch2Success();
                break;
            case 3:
                Object.FindObjectOfType<WatchVideoStore>().Watch3Success();
                break;
            case 4:
                Object.FindObjectOfType<WatchVideoStore>().Watch4Success();
                break;
            case 5:
                GlobalConstant.playerHealth = 100;
                // Closes the recovery panel and resumes play, as btnNotNow does.
                Object.FindObjectOfType<GamePlay>().BtnClick("btnNotNow");
                break;
            case 6:
                GlobalConstant.numOfGarnadUsed = 0;
                Object.FindObjectOfType<GamePlay>().BtnClick("btnNotNow");
                break;
        }
    }
}
