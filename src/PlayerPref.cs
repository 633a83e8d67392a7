/*
 * Holds game-wide state as static fields, so any script reads and writes them directly without an
 * instance; despite the name, nothing here uses Unity's PlayerPrefs storage. Values live only
 * while the process runs and start from the initializers shown.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class PlayerPref {
	public static  int	  Score = 0;
	public static  int	  Health = 0;
	public static  int	  Fov = 1;
	public static  bool   IsGameOver = false;
	public static  bool   IsGamePause = false;

	// Kill  Score
	public static  int    Remaining_Bullet=0;
	public static  int    KillEnemy=0;


	public static  bool   IsZoom = false;
	public static  bool   IsPickArmor = false;
	public static  bool   IsStartArmor = false;
	public static  bool   isGarnadeThrough = false;

	// Bullets and ammo
	public static  int    BulletLeft=0;
	public static  int    Ammo=0;


	// Game Payplay 
	public static  int    LevelNo = 0;
	public static  int    TotalDoller = 0;
	public static  int    TotalMedal = 0;
	public static  int    TotalGrenade = 0;
	public static  int    TotalArmor = 0;
	public static  int    TotalEnemyKills = 0;
	public static  int    TotalEnemy = 10;
	public static  int    HeadShoot = 0;
	public static  int    TotalHeadShoot = 0;
	public static  int    TotalQuest=0;

	// Game Payplay  Gun  
	public static int primarygun, secondarygun = 2;
	public static  int    CurrentGunIndex=0;
	public static  string CurrentWeaponName = "Sniper";
	public static int Range_AutoFire=500;
	/// <summary>
	/// MineLight checks this in Start to decide whether to look up the ad manager object.
	/// </summary>
	public static bool is_apply_chang=true;
	public static bool Use_AutoFire=true;
	public static bool AutoFire=true;
	public static int RewardedBonus;
	public static string RewardedBonusType = "Cash";

	public static int DefuseBombTime = 0;
	public static int MissionNo = 1;
	public static int ExtraTask_achivement;
	public static string MissionTask ="Eleminate all Enemies in the first mission";
	public static string MissionName="SuicideFactory";

	public static int TotalExtraTask;


	public static bool IsSoundOn = true;
	public static bool IsMusicOn = true;
	public static bool IsQualityLow = true;

	public static float TotalTimePlayed = 0;
	public static float Sensitivity=0;

	public static bool IsComeFromMenu = true;

	/// <summary>
	/// Set by the first MineLight within 9 units of the player; every mine then skips its nearby
	/// notice while it is true.
	/// </summary>
	public static bool isMinesTextShow = false;
	public static bool isExtraItemPick = false;

	public static Slider Menu_Loading;

	public static GameObject  CurrentGun;

}


public sealed class PlayerPrefQuest {	
	public static  int    ClickButton = 0;
}
