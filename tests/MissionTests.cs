/*
 * Drives mission play and checks its rules: the intro, the clock, kills and completion, cash
 * rewards, shop purchases, HUD items, pause, replay, home, next mission, game over, headshots,
 * rewarded videos, rating and self-hiding notices. InMission supplies the mission start and the
 * lookups. State carries between steps through PlayerPrefs, the PlayerPref statics and
 * GP_manager.timer. Tests seed PlayerPrefs before Mission wherever a starting stock or cash value
 * matters.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// Starts a mission from the menu's Loading.LoadLevel; without the intro, as a replay does.
public abstract class InMission : Play
{
	/// <summary>
	/// The menu is loaded and told to load level n, and without fromMenu a Replay follows. Only the
	/// output of the last Run is returned; the menu-loading output is dropped.
	/// </summary>
	protected string Mission(int n, bool fromMenu = false)
	{
		Run("load Mainmenu", "wait 0.1", "send Menu LoadLevel " + n);
		return Run(fromMenu ? "wait 0.1" : "send GP_Manager Replay", "wait 0.1");
	}

	/// <summary>
	/// Sends 100 damage to Enemy{from} through Enemy{to} inclusive; Kill(2, 5) hits Enemy2, Enemy3,
	/// Enemy4 and Enemy5. With to one below from the range is empty, and lower still,
	/// Enumerable.Range throws on the negative count.
	/// </summary>
	protected string Kill(int from, int to)
	{
		return Run(Enumerable.Range(from, to - from + 1).Select(i => "send Enemy" + i + " ApplyDamage 100").ToArray());
	}

	/// <summary>
	/// Player and Sniper look up their object again on every access, so after a Replay or scene
	/// load they return the new scene's components.
	/// </summary>
	protected static T Get<T>(string name) { return Object(name).GetComponent<T>(); }
	protected static FPSPlayer Player { get { return Get<FPSPlayer>("FPS Player"); } }
	protected static WeaponBehavior Sniper { get { return Get<WeaponBehavior>("Sniper"); } }
}

public class MissionTests : InMission
{
	[Fact]
	public void J19_TheFirstMissionsOpenWithTheInfoIntroThenTheTaskAndAReplaySkipsIt()
	{
		// Started from the menu, mission 1 keeps its intro.
		Mission(1, true);
		Assert.Equal("0/10", Text("TxtKill"));
		Assert.True(Active("Enemy5"));
		Assert.False(Active("Enemy6"));
		Assert.True(Active("Info/title"));
		Assert.True(Get<AudioSource>("Info/music").isPlaying);
		// Skipping the info starts the mission text, and the task panel appears 1.5 s after that.
		Run("send Info skipinfo", "send Info startotherinfo", "wait 2");
		Assert.Equal("任务: SuicideFactory", Text("MissionInfo/Name"));
		Assert.Equal("初始化任务序列……", Text("MissionInfo/Initialize"));
		Assert.False(Active("TargetTask"));
		Run("wait 1.5");
		Assert.True(Active("TargetTask"));
		Assert.Equal(MissionScene.Tasks[0], Text("TxtTargetTask"));
		Assert.True(Active("FlyingCamera"));
		Assert.Null(GameObject.Find("MissionInfo"));
		// A Replay skips the intro and goes straight to the task.
		Run("send GP_Manager Replay", "wait 0.1");
		Assert.False(Active("Info"));
		Assert.True(Active("TargetTask"));
	}

	[Fact]
	public void J19_TheOtherMissionsTypeTheirInfoAtOnce()
	{
		// Mission 4 has no Info intro at all.
		Mission(4, true);
		Assert.Null(GameObject.Find("Info"));
		Run("wait 2");
		Assert.Equal("地点: Village", Text("MissionInfo/Location"));
		Run("wait 1.5");
		Assert.True(Active("TargetTask"));
	}

	[Fact]
	public void J20_TheClockCountsUpOrDownToTheTimeLimitAndTurnsRed()
	{
		// Mission 1's clock counts up from zero; mission 2's counts down from 2:00.
		Mission(1);
		Run("wait 2");
		Assert.Equal("0:02", Text("TxtTime"));
		Mission(2);
		Run("wait 2");
		Assert.Equal("1:58", Text("TxtTime"));
		Assert.Equal(Color.white, Get<Text>("TxtTime").color);
		// Setting the timer to 111 leaves 120 - 111 = 9 s, shown as 0:09 in red.
		GP_manager.timer = 111;
		Run("wait 0.1");
		Assert.Equal("0:09", Text("TxtTime"));
		Assert.Equal(Color.red, Get<Text>("TxtTime").color);
	}

	[Fact]
	public void TheCountdownAtZeroEndsTheMission()
	{
		Mission(2);
		// A timer of 120 leaves no time, so the bomb explodes and the player's hit points drop to
		// 0.
		GP_manager.timer = 120;
		string said = Run("wait 0.1");
		Assert.Contains("explosion at", said);
		Assert.Equal(0, Player.hitPoints);
		Assert.True(Active("bar_glow"));
		Run("wait 1");
		Assert.True(Active("GameOver"));
		// Game over with no kills pays the base 12, and going Home afterwards pays nothing more.
		Assert.Equal(12, PlayerPrefs.GetInt("TotalDoller"));
		Run("send GP_Manager Home");
		Assert.Equal(12, PlayerPrefs.GetInt("TotalDoller"));
	}

	[Fact]
	public void J21_KillingEveryEnemyCompletesTheMission()
	{
		Mission(1);
		// Ten kills give +32, which is 12 + 2 × 10. Mission 2 is unlocked and time is frozen.
		Kill(1, 10);
		Assert.Equal("10/10", Text("TxtKill"));
		Assert.Equal(10, PlayerPrefs.GetInt("Total Enemies Kills In All Missions"));
		Assert.Equal(10, PlayerPrefs.GetInt("Total Enemies Kills By Weapon Sniper"));
		Run("wait 2");
		Assert.True(Active("GameCompleted"));
		Assert.False(Active("Menu"));
		Assert.Equal("+32", Text("GameCompleted/TxtCash"));
		Assert.Equal(2, PlayerPrefs.GetInt("Total_unlock_levels"));
		Assert.Equal(0, Time.timeScale);
		Run("wait 0.7");
		Assert.True(Active("EnjoyingWindow"));
		// The play time is saved by the end of the mission, and Home leaves it unchanged.
		float played = PlayerPrefs.GetFloat("Total Time Played");
		Run("send GP_Manager Home");
		Assert.InRange(played, 0.1f, 10);
		Assert.Equal(played, PlayerPrefs.GetFloat("Total Time Played"));
	}

	[Fact]
	public void TheNextAreaOpensAfterTheLastKillOfTheOneBefore()
	{
		Mission(1);
		// Enemy5 is the last enemy of the first area; Enemy6 to Enemy10 appear only after it dies.
		Kill(1, 4);
		Assert.False(Active("Enemy6"));
		Kill(5, 5);
		Assert.True(Enumerable.Range(6, 5).All(i => Active("Enemy" + i)));
	}

	[Fact]
	public void TheCashRewardAddsTwelveAndTwoAKillAndOfflineNoRateUs()
	{
		PlayerPrefs.SetInt("TotalDoller", 100);
		Mission(2);
		// With the network off, no rating window follows the completion.
		Run("net off");
		Kill(1, 6);
		PlayerPref.ExtraTask_achivement = 1;
		Run("send GP_Manager CheckMissionCompleteCondition", "wait 5");
		// Six kills pay 12 + 2 × 6 = 24 on top of the seeded 100.
		Assert.Equal("+24", Text("GameCompleted/TxtCash"));
		Assert.Equal(124, PlayerPrefs.GetInt("TotalDoller"));
		Assert.False(Active("EnjoyingWindow"));
	}

	[Fact]
	public void TheMissionCompletesOnlyWhenTheExtraTaskIsDoneToo()
	{
		Mission(2);
		// Kills alone leave mission 2 open while its extra task is undone; a fresh check after the
		// task is recorded completes it.
		Kill(1, 6);
		Run("wait 2.5");
		Assert.False(Active("GameCompleted"));
		Assert.True(Active("TargetTask"));
		PlayerPref.ExtraTask_achivement = 1;
		Run("send GP_Manager CheckMissionCompleteCondition", "wait 2");
		Assert.True(Active("GameCompleted"));
	}

	[Fact]
	public void TheLastMissionUnlocksNoLevelPastFive()
	{
		Mission(5);
		// Killing mission 5's eight enemies keeps the unlock count at 5.
		Kill(1, 8);
		Assert.Equal(5, PlayerPrefs.GetInt("Total_unlock_levels"));
	}

	[Fact]
	public void TheMenusGunsAreCarriedAndKillsAndAmmoGoToTheGunInHand()
	{
		PlayerPrefs.SetInt("TotalDoller", 100);
		// Buying gun 1 in the shop and setting it as primary makes the M4 the gun carried into
		// mission 1.
		Run("load Mainmenu", "wait 0.1", "send Menu MenuToShop", "send Menu Open_Waapon", "send Menu SelectGun 1", "send Menu Primary", "send Menu LoadLevel 1", "send GP_Manager Replay", "wait 0.1");
		Assert.True(Active("M4"));
		Assert.False(Active("Sniper"));
		Kill(1, 1);
		// Each kill is counted for the gun in hand, and the bought ammo goes to the Sniper after
		// the switch, raising it from 20 to 26 while the M4 keeps 20.
		Run("send Weapons SwitchGun", "send GP_Manager useButon_Bullet");
		Kill(2, 2);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Total Enemies Kills By Weapon M4"), PlayerPrefs.GetInt("Total Enemies Kills By Weapon Sniper")));
		Assert.Equal((20, 26), (Get<WeaponBehavior>("M4").ammo, Sniper.ammo));
		Assert.False(Active("M4"));
	}

	[Fact]
	public void J22_HitsAndHealingShowOnThePowerBar()
	{
		Mission(1);
		// 70 damage leaves 30 of 100, so the glowing bar fills to 0.3; healing 10 brings the
		// health to 40.
		Run("send FPS Player ApplyDamage 70");
		Assert.True(Active("bar_glow"));
		Assert.False(Active("bar_simple"));
		Assert.True(Active("healthanimation"));
		Assert.Equal(0.3f, Get<Image>("bar_glow").fillAmount, 3);
		Run("send FPS Player HealPlayer 10");
		Assert.True(Active("bar_simple"));
		Assert.False(Active("healthanimation"));
		Assert.Equal(40, PlayerPref.Health);
	}

	[Fact]
	public void J23_TheAmmoOfTheWeaponInHandShows()
	{
		Mission(1);
		// Ammo shows as bullets loaded / reserve ammo.
		Assert.Equal("5/20", Text("TxtAmmo"));
		Assert.Equal("5/20", Text("TxtBulletLeft"));
		Sniper.bulletsLeft = 4;
		Sniper.ammo = 16;
		Run("wait 0.1");
		Assert.Equal("4/16", Text("TxtAmmo"));
		Assert.Equal("4/16", Text("TxtBulletLeft"));
	}

	[Fact]
	public void J24_AGrenadeIsTakenFromTheStockDownToNone()
	{
		PlayerPrefs.SetInt("TotalGarnade", 1);
		Mission(1);
		Assert.Equal("01", Text("TxtGarnade"));
		// The second grenade use finds an empty stock and takes nothing.
		Run("send GP_Manager usegarnade", "send GP_Manager usegarnade");
		Assert.Equal("0", Text("TxtGarnade"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGarnade"));
	}

	[Fact]
	public void J25_ArmorIsPutOnOnceAndRunsOutAfterFifteenSeconds()
	{
		PlayerPrefs.SetInt("TotalArmor", 2);
		Mission(1);
		Assert.False(Active("ArmorAds"));
		// A second use while armor is on takes nothing, so the stock of 2 falls only to 1.
		Run("send GP_Manager usearmor", "send GP_Manager usearmor");
		Assert.Equal("01", Text("TxtArmor"));
		Assert.True(Active("GlowArmor"));
		Assert.True(Active("armorEquiped"));
		Run("send GP_Manager StartArmor", "wait 7.5");
		// Armor lasts 15 s, so the bar is half full at 7.5 s.
		Assert.Equal(0.5f, Get<Image>("ImgArmor").fillAmount, 1);
		Run("wait 7.5");
		Assert.False(Active("GlowArmor"));
		Assert.False(Active("armorEquiped"));
		Assert.False(Active("ArmorAds"));
		Run("send GP_Manager usearmor", "send GP_Manager usearmor");
		Assert.Equal("00", Text("TxtArmor"));
		// When the armor runs out with none left in stock, the armor video offer appears.
		Run("send GP_Manager StartArmor", "wait 15.1");
		Assert.True(Active("ArmorAds"));
	}

	[Fact]
	public void J26_TheScopeZoomsInAndOut()
	{
		Mission(1);
		// Zooming moves the Sniper to layer 22 and sets the FOV to 25, and the slider then sets
		// the FOV directly.
		Run("send GP_Manager Zoom_in1", "wait 0.3");
		Assert.True(Active("Zoomimage"));
		Assert.False(Active("Gun") || Active("MoveInput"));
		Assert.Equal(22, Object("Sniper").layer);
		Assert.Equal(25, PlayerPref.Fov);
		Assert.False(Get<Image>("crossCentre").enabled);
		Get<Slider>("ZoomSlider").value = 20;
		Assert.Equal(20, PlayerPref.Fov);
		// Zooming out restores layer 8 and a 90-degree weapon camera.
		Run("send GP_Manager Zoom_out", "wait 0.1");
		Assert.False(Active("Zoomimage"));
		Assert.True(Active("Gun") && Active("MoveInput"));
		Assert.Equal(8, Object("Sniper").layer);
		Assert.Equal(90, Get<Camera>("Weapon Camera").fieldOfView);
	}

	[Fact]
	public void J27_TheCrosshairShowsHidesAndTurnsRed()
	{
		Mission(1);
		Assert.False(Active("crossHair1"));
		Run("send GP_Manager CrossHairShow", "send GP_Manager CrossHairColer_red");
		Assert.True(Active("crossHair1"));
		Assert.Equal(Color.red, Get<Image>("crossHair1").color);
		Run("send GP_Manager CrossHairColer_white", "send GP_Manager CrossHairHide");
		Assert.Equal(Color.white, Get<Image>("crossHair1").color);
		Assert.False(Active("crossHair1"));
	}

	[Fact]
	public void J28_PauseAndResumeOnlineOfflineAndByEscape()
	{
		Mission(1);
		Run("send BtnPause Press");
		Assert.True(Active("Pause"));
		Assert.True(Active("Panel/BOTTOM"));
		Assert.NotEqual("", Text("Pause/hint"));
		Assert.True(Get<AudioSource>("GP_Manager/music").paused);
		Assert.False(Active("Minimap"));
		Assert.Equal(0, Time.timeScale);
		Run("send BtnResume Press");
		Assert.False(Active("Pause"));
		Assert.True(Get<AudioSource>("GP_Manager/music").isPlaying);
		Assert.True(Active("Minimap"));
		Assert.Equal(1, Time.timeScale);
		// Offline, the pause panel shows its no-network bottom bar.
		Run("net off", "send GP_Manager Pause");
		Assert.True(Active("Panel/BOTTOM_withoutnet"));
		Assert.False(Active("Panel/BOTTOM"));
		Run("send GP_Manager unsetting");
		Assert.Equal(1, Time.timeScale);
		Run("send GP_Manager setting");
		Assert.Equal(0, Time.timeScale);
		// Escape during play pauses the game, just like the pause button.
		Run("send GP_Manager Resume", "key Escape");
		Assert.True(Active("Pause"));
		Assert.Equal(0, Time.timeScale);
		Run("send BtnResume Press");
		Assert.False(Active("Pause"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J29_ReplayHomeAndNextMission()
	{
		PlayerPrefs.SetInt("Total_unlock_levels", 4);
		Mission(1);
		// A Replay builds a new GP_manager rather than reusing the old one.
		GP_manager before = Get<GP_manager>("GP_Manager");
		Run("send GP_Manager Replay", "wait 0.1");
		Assert.NotSame(before, Get<GP_manager>("GP_Manager"));
		// Going to mission 2 keeps the seeded unlock count of 4 and loads that mission's six
		// enemies, its task and its intro.
		Run("send GP_Manager GameCompleted", "send GP_Manager NextMission", "wait 0.1");
		Assert.Equal("Mission2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(4, PlayerPrefs.GetInt("Total_unlock_levels"));
		Assert.Equal(6, PlayerPref.TotalEnemy);
		Assert.Equal(MissionScene.Tasks[1], Text("TxtTargetTask"));
		Assert.True(Active("Info/title"));
		Run("send GP_Manager Home");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Assert.True(PlayerPrefs.GetFloat("Total Time Played") > 0);
	}

	[Fact]
	public void J30_GameOverShowsItsPanelAndPays()
	{
		Mission(1);
		Kill(1, 1);
		Run("send GP_Manager GameOver");
		Assert.True(Active("GameOver"));
		Assert.False(Active("Menu"));
		// One kill before game over pays 12 + 2 = 14.
		Assert.Equal("+14", Text("GameOver/Cash"));
		Assert.Equal(14, PlayerPrefs.GetInt("TotalDoller"));
		Assert.True(Get<ColorCorrectionCurves>("Main Camera").enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void J31_HeadshotsAreCountedAndNoticed()
	{
		Mission(1);
		// A body shot is not counted as a headshot and shows no notice.
		Run("send GP_Manager SaveTotalHeadShoot BodyShot");
		Assert.False(Active("HeadShoot"));
		Run("send GP_Manager SaveTotalHeadShoot HeadShot", "send GP_Manager SaveTotalHeadShoot HeadShot");
		Assert.Equal(2, PlayerPrefs.GetInt("Total HeadShot"));
		Assert.True(Active("HeadShoot"));
		Assert.True(Get<AudioSource>("AudioHeadShoot").isPlaying);
	}

	[Fact]
	public void J32_TheShopSellsHealthAndAmmoForCash()
	{
		PlayerPrefs.SetInt("TotalDoller", 250);
		Mission(1);
		// At 50 hit points, a health purchase adds 10 and costs 100, so the cash goes from 250 to
		// 150.
		Player.ApplyDamage(50);
		Run("send GP_Manager healthAnimate_in");
		Assert.True(Active("health"));
		Assert.Equal(0, Time.timeScale);
		Run("send GP_Manager useButon_health", "send GP_Manager healthAnimate_out");
		Assert.Equal(60, Player.hitPoints);
		Assert.True(Active("healthEquiped"));
		Assert.True(Get<AudioSource>("counting").isPlaying);
		// The cash text counts to its new value over a second, with the counting sound stopping by
		// then.
		Run("wait 1");
		Assert.Equal("150", Text("TxtCash"));
		Assert.False(Get<AudioSource>("counting").isPlaying);
		// An ammo purchase adds 6 for another 100, so ammo goes from 20 to 26 and the cash to 50.
		Run("send GP_Manager BulletAnimate_in", "send GP_Manager useButon_Bullet", "send GP_Manager bulletAnimate_out");
		Assert.Equal(26, Sniper.ammo);
		Assert.Equal("5/26", Text("bullets/TxtAmo"));
		Assert.True(Active("AmmoEquiped"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalDoller"));
		Run("send GP_Manager healthTextanimate", "send GP_Manager magzinefullanimation");
		Assert.True(Active("healthFull") && Active("MagazineFull"));
	}

	[Fact]
	public void TooLittleCashBuysNothingAndShowsWhatIsLacking()
	{
		// 99 is one short of the price, so the health purchase is refused and the lack-of-cash
		// panel shows instead.
		PlayerPrefs.SetInt("TotalDoller", 99);
		Mission(1);
		Player.ApplyDamage(50);
		Run("send GP_Manager healthAnimate_in", "send GP_Manager useButon_health");
		Assert.True(Active("Lackofcash/LackoffCash_Health"));
		Assert.False(Active("health"));
		Assert.Equal(50, Player.hitPoints);
		// Closing that panel resumes time within 1.5 s.
		Run("send GP_Manager lackofcash_out", "wait 1.5");
		Assert.Equal(1, Time.timeScale);
		Run("send GP_Manager useButon_Bullet");
		Assert.True(Active("Lackofcash/LackoffCash_Bullet"));
		Assert.False(Active("Lackofcash/LackoffCash_Health"));
		Assert.Equal(20, Sniper.ammo);
		Assert.Equal(99, PlayerPrefs.GetInt("TotalDoller"));
	}

	[Fact]
	public void AmmoStopsAtMaxAmmoForFreeAndFullHealthBuysNothing()
	{
		PlayerPrefs.SetInt("TotalDoller", 200);
		Mission(1);
		// 36 + 6 would pass the maximum, so the ammo is capped at 40 and nothing is charged.
		Sniper.ammo = 36;
		Run("send GP_Manager useButon_Bullet");
		Assert.Equal(40, Sniper.ammo);
		Assert.True(Active("MagazineFull"));
		// At full health the health purchase charges nothing and only shows the full notice.
		Run("send GP_Manager useButon_health");
		Assert.True(Active("healthFull"));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalDoller"));
	}

	[Fact]
	public void J33_RewardedVideosInTheMission()
	{
		Mission(1);
		Player.ApplyDamage(50);
		// Each rewarded video must report completion; the asserts below check each reward.
		foreach (string video in new[] { "GetCashInGame", "GetMedalInGame", "GetGrenadeInGame", "GetArmorInGame", "GetMoreHealth", "GetMoreBullet" })
			Assert.Contains("==onVideoComplete==", Run("send GP_Manager " + video, "wait 0.1"));
		Assert.Equal("30", Text("TxtCash"));
		Assert.Equal("3", Text("TxtMedal"));
		Assert.Equal("1", Text("TxtGarnade"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalArmor"));
		Assert.False(Active("ArmorAds"));
		Assert.Equal(60, Player.hitPoints);
		Assert.Equal(26, Sniper.ammo);
		Assert.True(Active("FreeGrenade") && Active("healthEquiped") && Active("AmmoEquiped"));
	}

	[Fact]
	public void J34_RateUsOpensTheStorePageOfThisApp()
	{
		Mission(1);
		Run("send GP_Manager EnjoyingWindow_in", "wait 2.7");
		Assert.True(Active("EnjoyingWindow"));
		Run("send GP_Manager EnjoyingWindow_out", "send GP_Manager RateusAnimate_in");
		Assert.False(Active("EnjoyingWindow"));
		Assert.True(Active("RateusWindow"));
		// Rating opens the store page for this app's package id, closes the window and saves
		// IsRate.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + AndroidMainfestConfig.packageName, Run("send GP_Manager RateUs"));
		Assert.False(Active("RateusWindow"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsRate"));
	}

	[Fact]
	public void J35_NoticesHideThemselves()
	{
		Mission(1);
		string[] notices = { "armorEquiped", "AmmoEquiped", "healthEquiped", "healthFull", "MagazineFull", "FreeGrenade", "TextMinesNearby", "TextExtraWarning" };
		// Every notice is still shown after 1.9 s; the headshot notice hides by 2.1 s and the
		// others by 3.1 s.
		Run("send GP_Manager armorPick_in", "send GP_Manager ammoPick_in", "send GP_Manager healthPick_in", "send GP_Manager healthfull_in",
			"send GP_Manager MagazineFull_in", "send GP_Manager FreeGrenade_in", "send GP_Manager MinesNearby_in", "send GP_Manager ExtraTextShow_in",
			"send GP_Manager headshoot_in", "wait 1.9");
		Assert.True(notices.All(Active) && Active("HeadShoot"));
		Run("wait 0.2");
		Assert.False(Active("HeadShoot"));
		Run("wait 1");
		Assert.False(notices.Any(Active));
	}
}
