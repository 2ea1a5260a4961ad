/*
 * Holds mutable static state shared across scripts and scenes: combat tuning numbers, control and
 * mode flags, mission counters and the chosen level. Nothing shown resets these fields, so they
 * keep their values for the life of the app, and each scene must set what it relies on.
 * LevelSelectionController writes currentLevel and selectedlevel, and MissionObjective reads
 * selectedlevel as an index into its objective array.
 */
using UnityEngine;

public static class GlobalConstant
{
    public static float firtFireTime=.8f;
    public static bool isAttack;

    public static float playerHealth=100;
    public static float enemyHealth=100;
    public static float HpDecRatioPlayer=2;
    public static float HpDecRatioEnemy=100;
    public static float hitPower=5;

    public static bool shootPos;
    public static bool isGameOver;
    public static bool runOnFire;

    public static bool isFightControlOn=true;
    public static bool isShootControlOn;
    public static bool isRife;
    public static bool isPistol;

    public static int CurrrentGun;
    public static bool isSwitchButtonPress;
    public static bool isReloadingTime;
    public static bool isEnemyFight;
    public static bool isFastRunnig;
    public static float playerStamina;

    public static bool isOnGunShopingPoint;
    public static bool isbuyItem;
    public static int ammoCount;
    public static bool isAmmoOut;
    public static int watchVideo=1;

    public static bool isguide;
    public static bool isChangeControllToFire;
    public static bool isPause;

    public static bool isOnVehicle;
    public static bool isHumanFireOnCar;
    /// <summary>
    /// Starts at 3 and is not restored by anything shown once it changes.
    /// </summary>
    public static int numOfGarnad=3;
    public static bool enemyOnFront;
    public static bool isFireing;
    public static bool inCar;

    public static bool InAPP;
    public static bool isGunStor;
    public static bool policeManActive;
    public static bool isOnBike;

    public static int currentLevel;

    public static int numOfGarnadUsed;
    public static bool c4Area;
    public static int c4pointId=-1;
    public static float C4DestroyTime;

    public static bool C4Exlosion;
    public static bool isSuccess;

    /// <summary>
    /// Starts at 0, and MissionObjective.Update indexes objective[selectedlevel], so entry 0 is
    /// shown until a level button sets it.
    /// </summary>
    public static int selectedlevel;

    public static int targetKill;
    public static int totalKill;
    public static int totalc4exploded;
    public static int targetc4exploded;
    public static bool isInC4State;
    public static bool isC4buttonPress;

    public static bool isPartnerAIActive;

    public static int totalHelicpterDestroy;
    public static int TargetHelicpterDestroy;

    public static bool coinsBoxTrigger;
    public static bool isNearToDie;
    public static bool isGarnadeFinished;
    public static bool isPartnerDie;
    public static int deathCountPartner;
    /// <summary>
    /// Starts at 3, the same value GameData.GetSenstivty returns when nothing is saved.
    /// </summary>
    public static float senstivity=3;
}
