/*
 * Drives the Mainmenu scene through the Play helpers and checks what the menu shows and saves:
 * level cards, panels and Escape, the gun and item shop, settings, quests, store videos, billing,
 * ads and the program's saved preferences. Most tests save preferences and open the menu through
 * Open. They then send messages, key presses, waits and network switches with Run, and read the
 * results back from objects, from PlayerPrefs and from the text Run returns. The J tests walk
 * through whole screens, and the later ones check the rules behind them with edge values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainmenuTests : Play
{
	// Saved values first (name, value pairs), then the menu opens and starts.
	static void Open(params object[] prefs)
	{
		// Pairs are read two at a time, so an odd count throws on the missing value. A float goes
		// to SetFloat, and anything else is unboxed as int, so a double such as 125.0 written
		// without the f suffix throws.
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs[i + 1] is float f)
				PlayerPrefs.SetFloat((string)prefs[i], f);
			else
				PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		Program.Run("load Mainmenu");
		Program.Run("wait 0.1");
	}

	void Shop() { Run("send Menu MenuToShop", "send Menu Open_Waapon"); }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// Regex.Escape makes brackets and dots literal, so this counts plain, non-overlapping
	/// occurrences such as "[ads] interstitial shown".
	/// </summary>
	static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

	class Callback : ADCallback
	{
		/// <summary>
		/// Each callback appends its name and index, so a test can compare the exact order of the
		/// calls.
		/// </summary>
		public readonly List<string> calls = new List<string>();
		public void onVideoComplete(int index) { calls.Add("complete " + index); }
		public void onVideoFailed(int index) { calls.Add("failed " + index); }
		public void onVideoClose(int index) { calls.Add("close " + index); }
		public void onVideoShow(int index) { calls.Add("show " + index); }
	}

	[Fact]
	public void J01_LogoGivesWayToTheMainmenuAfterTwoSeconds()
	{
		// This test does not call Open, so it sees the logo from the start: the logo is still
		// there at 1.9 seconds and has given way to the Mainmenu by 2.1.
		Run("wait 1.9");
		Assert.True(Active("Logo"));
		Run("wait 0.2");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void J02_MenuOpensWithLevelsTotalsGunsAndSettings()
	{
		// Star keys are zero-based: "Star 1" = 3 gives Level2 three stars, and two unlocked levels
		// leave Level3 locked.
		Open("Total_unlock_levels", 2, "Star 1", 3, "TotalDoller", 40, "TotalMedal", 7);
		Assert.Equal("TimeBomb", Text("Level2/LevelName"));
		Assert.Equal(MissionScene.Tasks[1], Text("Level2/TargetTask"));
		Assert.False(Active("Level2/Lock"));
		Assert.Equal("stars3", Sprite("Level2/Stars"));
		Assert.Equal("stars2", Sprite("Level1/Stars"));
		Assert.True(Active("Level3/Lock"));
		Assert.Equal("stars0", Sprite("Level3/Stars"));
		Assert.False(Active("Level1/Slider"));
		Assert.Equal("40", Text("MainMenu/Cash"));
		Assert.Equal("7", Text("Quest/Medal"));
		// With no saved choice, gun 0 is primary and gun 1 is secondary.
		Assert.Equal((0, 1), (Pref("Primary"), Pref("Secandary")));
		Assert.True(Active("MainMenu"));
		Assert.True(Object("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Pref("sound"));
	}

	[Fact]
	public void J03_EachPanelOpensAndEscapeGoesBackOrOpensTheExitWindow()
	{
		Open();
		Run("send Menu Open_Waapon");
		foreach (string panel in new[] { "LevelSelection", "Shop", "Score", "Store", "Quest", "Setting" })
		{
			Run("send Menu MenuTo" + panel);
			Assert.True(Active(panel));
			Assert.False(Active("MainMenu"));
			Run("key Escape");
			Assert.False(Active(panel));
			Assert.True(Active("MainMenu"));
		}
		Assert.False(Active("Exit_window"));
		// Escape from the store goes to the main menu, not back to the shop. Only Escape on the
		// main menu itself opens the exit window.
		Run("send Menu MenuToShop", "send Menu ShopToStore");
		Assert.True(Active("Store"));
		Assert.False(Active("Shop"));
		Run("key Escape");
		Assert.False(Active("Store"));
		Assert.True(Active("MainMenu"));
		Assert.False(Active("Exit_window"));
		Run("key Escape");
		Assert.True(Active("Exit_window"));
	}

	[Fact]
	public void J04_LoadLevelKeepsTheMissionShowsItsSliderAndLoadsIt()
	{
		Open("Total_unlock_levels", 2);
		// Level3 lies past the two unlocked levels, yet its slider is still shown.
		Run("send Menu MenuToLevelSelection", "send Menu OpenLevel 3");
		Assert.True(Active("Level3/Slider"));
		Slider bar = Object("Level2/Slider").GetComponent<Slider>();
		Run("send Menu LoadLevel 2");
		Assert.Equal("Mission2", Application.loadedLevelName);
		// The level's slider is kept as the loading bar and stays active at 0.9 after the scene
		// change, while the menu canvas is gone.
		Assert.Same(bar, PlayerPref.Menu_Loading);
		Assert.True(bar.gameObject.activeSelf);
		Assert.Equal(0.9f, bar.value);
		// Level 2 takes Tasks[1], because the task list is zero-based while LevelNo is not.
		Assert.Equal(("TimeBomb", MissionScene.Tasks[1], 6, 2), (PlayerPref.MissionName, PlayerPref.MissionTask, PlayerPref.TotalEnemy, PlayerPref.LevelNo));
		Assert.True(GameObject.Find("MenuCanvas") == null);
	}

	[Fact]
	public void J05_ShopShowsEachGunsStatsLockAndPrice()
	{
		// PlusRange1 adds 5 to gun 1's range: the M4 then shows 45, and BWeapon shows 40, which is
		// 45 less those 5.
		Open("PlusRange1", 5);
		Shop();
		Assert.Equal("Sniper", Text("GunName"));
		Assert.True(Active("Gun_modal/Sniper"));
		// SelectGun i shows the object Gun(i+1) and is bought as IsGunBuyed i. So gun 2, the AK-47
		// priced 30, is Gun3, and gun 3, priced 50 medals, is Gun4.
		Assert.False(Active("Gun1/lock"));
		Assert.True(Active("Gun3/lock"));
		Assert.Equal("30", Text("Gun3/price/Text"));
		Assert.Equal("50", Text("Gun4/price/Text"));
		Run("send Menu SelectGun 2");
		Assert.Equal("AK-47", Text("GunName"));
		Assert.Equal(50, Value("Sliders/Range"));
		Assert.Equal(80, Value("Sliders/UpgRange"));
		Assert.True(Active("Buy"));
		Assert.True(Active("CDoller"));
		Assert.False(Active("Upgrade"));
		Assert.False(Active("BtnPrimary"));
		Assert.False(Active("Gun_modal/Sniper"));
		Run("send Menu SelectGun 3");
		Assert.True(Active("CMedal"));
		Assert.Equal("50", Text("CMedal/Text"));
		Assert.False(Active("CDoller"));
		Run("send Menu SelectGun 1");
		Assert.True(Active("Gun_modal/M4"));
		Assert.True(Active("BtnPrimary"));
		Assert.Equal(45, Value("Sliders/Range"));
		Run("send Menu BWeapon");
		Assert.Equal(40, Value("Sliders/Range"));
	}

	[Fact]
	public void J06_BuyingAGunTakesItsPriceUnlocksItAndCountsDown()
	{
		Open("TotalDoller", 40);
		Shop();
		Run("send Menu SelectGun 2", "send Menu Buy_Gun");
		Assert.True(Active("BuyGun"));
		Run("send Menu YesBuyGun");
		// 40 cash less the AK-47's 30 leaves 10. The counting sound plays until the shop's cash
		// display reaches 10 a second later.
		Assert.Equal(10, Pref("TotalDoller"));
		Assert.Equal(1, Pref("IsGunBuyed2"));
		Assert.False(Active("Gun3/lock"));
		Assert.False(Active("BuyGun"));
		Assert.True(Active("Upgrade"));
		Assert.True(Object("Counting").GetComponent<AudioSource>().isPlaying);
		Assert.True(Active("ShopCash"));
		Run("wait 1");
		Assert.Equal("10", Text("Shop/Cash"));
		Assert.False(Object("Counting").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void J07_UpgradesRaiseTheStatsForTheirPrice()
	{
		Open("TotalDoller", 50);
		Shop();
		Run("send Menu WeaponUpgrade 1");
		Assert.True(Active("UpgradeGun"));
		Assert.Equal(90, Value("BUpgRange"));
		Assert.Equal(70, Value("BPlusRange"));
		// Each upgrade adds 10 range: the first shows 60 + 10 = 70, and the next preview offers
		// 80.
		Run("send Menu YesUpdrage 1");
		Assert.Equal(70, Value("Sliders/Range"));
		Run("send Menu WeaponUpgrade 1");
		Assert.Equal(80, Value("BPlusRange"));
		Run("send Menu YesUpdrage 1");
		// The two upgrades cost 50 - 5 = 45 in all and leave upgrade0 at 2 and PlusRange0 at 20,
		// so the range is 60 + 20 = 80. A third try, with 5 cash left, opens the shopkeeper's cash
		// panel.
		Assert.Equal((5, 2, 20), (Pref("TotalDoller"), Pref("upgrade0"), Pref("PlusRange0")));
		Assert.Equal(80, Value("Sliders/Range"));
		Assert.True(Active("Bar2"));
		Assert.Equal("45", Text("Upgrade/price"));
		Run("send Menu WeaponUpgrade 1");
		Assert.True(Active("Shopkeeper/Panel/Cash"));
		Run("send Menu WeaponUpgrade 2");
		Assert.True(Active("BuyGun"));
	}

	[Fact]
	public void J08_PrimaryAndSecondarySwapAndAreKept()
	{
		Open();
		Shop();
		// Choosing the secondary gun as primary swaps the two guns, and Secondary swaps them back.
		Run("send Menu SelectGun 1", "send Menu Primary");
		Assert.Equal((1, 0), (Pref("Primary"), Pref("Secandary")));
		Assert.True(Active("Gun2/primary"));
		Assert.True(Active("Gun1/secondary"));
		Assert.False(Active("Gun1/primary"));
		Assert.Equal("selected", Sprite("BtnPrimary"));
		Run("send Menu Secondary");
		Assert.Equal((0, 1), (Pref("Primary"), Pref("Secandary")));
		Assert.True(Active("Gun1/primary"));
		Assert.False(Active("Gun2/primary"));
		Assert.Equal("selected", Sprite("BtnSecondary"));
	}

	[Fact]
	public void J09_GrenadesAndArmorAreBoughtAndUpgraded()
	{
		Open("TotalDoller", 20, "TotalMedal", 3);
		Shop();
		Run("send Menu openOtherItem grenade");
		// Items share the gun panel: the grenade hides the gun model and replaces Upgrade with
		// ItemUpgrade, whose first price is 3 medals.
		Assert.Equal("手榴弹", Text("GunName"));
		Assert.True(Active("CGarnade"));
		Assert.False(Active("Gun_modal/Sniper"));
		Assert.False(Object("Upgrade").activeInHierarchy);
		Assert.Equal("3", Text("ItemUpgrade/price"));
		Run("send Menu Buy_OtherItem");
		Assert.True(Active("BuyItem/Panel/Grenade"));
		Run("send Menu YesBuyOtherItem", "send Menu ItemUpgrade");
		// 20 cash less 15 for the grenade leaves 5. The upgrade takes all 3 medals, raises
		// upgradegrenade to 2 and doubles the next price to 6.
		Assert.Equal((5, 1), (Pref("TotalDoller"), Pref("TotalGarnade")));
		Assert.Equal("1", Text("Grenades"));
		Assert.True(Active("UpgradeItem/Panel/ADS"));
		Run("send Menu YesUpgradeItem");
		Assert.Equal((0, 2), (Pref("TotalMedal"), Pref("upgradegrenade")));
		Assert.Equal("6", Text("ItemUpgrade/price"));
		Run("send Menu openOtherItem armor", "send Menu Buy_OtherItem");
		Assert.Equal("护甲", Text("GunName"));
		Assert.True(Active("CArmor"));
		// With 5 cash left, buying armor opens the shopkeeper instead.
		Assert.True(Active("Shopkeeper/Panel/Armor"));
		Run("send Menu SelectGun 0");
		Assert.False(Object("ItemUpgrade").activeInHierarchy);
		Assert.True(Object("Upgrade").activeInHierarchy);
	}

	[Fact]
	public void J10_TutorialGunsTakeTheirPrice()
	{
		Open("TotalDoller", 150, "TotalMedal", 120);
		Shop();
		Run("send Menu Tutorial_Gun1", "send Menu Tutorial_Gun2");
		// Together the two tutorial guns take 100 cash and 100 medals: cash goes 150 → 50 and
		// medals 120 → 20.
		Assert.Equal((50, 20), (Pref("TotalDoller"), Pref("TotalMedal")));
		Assert.Equal("selected", Sprite("BtnSecondary"));
	}

	[Fact]
	public void J11_ScoreShowsTheSavedTotals()
	{
		// The time is saved as a float (125f) so that Open stores it with SetFloat, and 125
		// seconds shows as 02:05.
		Open("Total Enemies Kills In All Missions", 12, "Total HeadShot", 3, "Total Time Played", 125f, "TotalMedal", 9, "TotalDoller", 70);
		Run("send Menu MenuToScore");
		Assert.True(Active("Score"));
		Assert.Equal(new[] { "12", "3", "02:05", "9", "70" }, Array.ConvertAll(new[] { "Kills", "Headshots", "Time", "Score/Medal", "Score/Cash" }, Text));
	}

	[Fact]
	public void J12_QuestsShowSortedAndPayTheirMedals()
	{
		Open("Total Enemies Kills In All Missions", 20, "TotalMedal", 1);
		// 20 kills make two quests ready, and the count is shown with two digits.
		Assert.Equal("02", Text("QuestCount"));
		Assert.False(Active("Quest"));
		Run("send Menu MenuToQuest", "wait 0.1");
		Assert.Equal(0, Value("quest1 (1)/Claim/No"));
		Assert.Equal("击杀 10 个敌人", Text("quest1 (1)/Task"));
		Assert.True(Active("quest1 (1)/Claim"));
		Assert.Equal(10, Value("quest1 (2)/Claim/No"));
		Assert.Equal("66%", Text("quest1 (3)/Txt_percent"));
		Assert.False(Active("quest1 (3)/Claim"));
		// Claiming the 10-kill quest pays 5 medals (1 → 6) and sets TaskCompleted0. After the list
		// is reset, the count drops to 01 and the quest1 (100) entry shows GOOD.
		Run("send Menu QuestTaskComplete quest1 (1)/Claim", "send QuestList resetQuest", "wait 1");
		Assert.Equal((6, 1), (Pref("TotalMedal"), Pref("TaskCompleted0")));
		Assert.Equal("6", Text("Quest/Medal"));
		Assert.Equal("01", Text("QuestCount"));
		Assert.Equal(10, Value("quest1 (1)/Claim/No"));
		Assert.Equal(0, Value("quest1 (100)/Claim/No"));
		Assert.True(Active("quest1 (100)/GOOD"));
	}

	[Fact]
	public void J13_SettingsApplyAndAreSaved()
	{
		Open();
		Run("send Menu MenuToSetting");
		foreach (string toggle in new[] { "Sound", "MusicToggle", "Quality", "AutoShoot" })
		{
			// After each switch-off, the toggle's Background image is enabled.
			Run("send " + toggle + " set_isOn false");
			Assert.True(Object(toggle + "/Background").GetComponent<Image>().enabled);
		}
		Run("send Sensitivity set_value 0.5");
		Assert.Equal((0, 0, 0, 0), (Pref("sound"), Pref("music"), Pref("lowquality"), Pref("autoshoot")));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sensivity"));
		Assert.Equal(0f, Object("Fire").GetComponent<AudioSource>().volume);
		Assert.True(Object("Music").GetComponent<AudioSource>().paused);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.False(PlayerPref.AutoFire);
	}

	[Fact]
	public void J14_StoreVideosPayTheirRewardAndShowIt()
	{
		Open();
		// A cash video pays 15. Medals pay 3, and armor and grenades pay 1 each, each showing its
		// own icon instead of the cash one.
		Run("send Menu MenuToStore", "send Menu GetMoreCash", "wait 0.1");
		Assert.Equal(15, Pref("TotalDoller"));
		Assert.Equal("15", Text("Store/Cash"));
		Assert.Equal("现金 + 15", Text("RewardText"));
		Assert.True(Active("RewardPanel"));
		foreach (var (method, key, text, icon) in new[] { ("GetMoreMedal", "TotalMedal", "勋章 + 3", "medal"), ("GetArmor", "TotalArmor", "护甲 + 1", "armor"), ("GetGarnade", "TotalGarnade", "手榴弹 + 1", "grenade") })
		{
			Run("send Menu " + method, "wait 0.1");
			Assert.Equal(text, Text("RewardText"));
			Assert.Equal(icon == "medal" ? 3 : 1, Pref(key));
			Assert.True(Active("Reward/" + icon));
			Assert.False(Active("Reward/cash"));
		}
		Run("key Escape", "send Menu MenuToShop", "send Menu Open_Waapon");
		Assert.Equal(("1", "1"), (Text("Grenades"), Text("Armors")));
		// With the network off, the cash video fails and the cash stays at 15.
		Assert.Contains("==onVideoFailed==", Run("net off", "send Menu GetMoreCash", "wait 0.1"));
		Assert.Equal(15, Pref("TotalDoller"));
	}

	[Fact]
	public void J15_RemoveAdsIsNotPaidByTheBillingStandIn()
	{
		Open();
		Run("send PayManager click_showpay");
		Assert.True(Active("noadtip"));
		// The pay button asks for payment once and answers with a toast. A second later a failure
		// toast follows, pay_noad stays 0, and the button can be pressed again.
		string asked = Run("send PayManager clickbtn_noad", "send adbtn Pay");
		Assert.Equal(1, Count(asked, "[billing] pay 0 Remove advertising"));
		Assert.Contains("[toast] In the process of payment", asked);
		Assert.Contains("[toast] 购买失败", Run("wait 1"));
		Assert.Equal(0, Pref("pay_noad"));
		Assert.True(Active("adbtn"));
		Assert.Contains("[billing] pay 0", Run("send adbtn Pay"));
		// orderCrash saves isorderCrash, and hideRemoveAdBt hides the button. showRemoveAdBt
		// brings it back while no-ads is unpaid.
		Run("send PayManager click_colsepaytip", "send PayManager orderCrash", "send PayManager hideRemoveAdBt");
		Assert.False(Active("noadtip"));
		Assert.False(Active("adbtn"));
		Assert.Equal(1, Pref("isorderCrash"));
		Run("send PayManager showRemoveAdBt");
		Assert.True(Active("adbtn"));
	}

	[Fact]
	public void J16_AdsKeepTheirIntervalAndShowOnPanels()
	{
		Open();
		// The default ad type is 3. Of two interstitials asked for in one step, only one is shown
		// and the other gives the interval message; a second later another one is allowed.
		Assert.Equal(3, ADManager._instance.ggtype);
		string twice = Run("send ADManager showInsert", "send ADManager showInsert");
		Assert.Equal(1, Count(twice, "[ads] interstitial shown"));
		Assert.Contains("==插屏间隔未到==", twice);
		Assert.Contains("[ads] interstitial shown", Run("wait 1", "send ADManager showInsert"));
		Assert.Contains("[ads] banner shown", Run("send ADManager showBanner"));
		Run("wait 1");
		Assert.Contains("[ads] banner shown", Run("send Menu MenuToSetting"));
		Assert.Contains("[ads] interstitial shown", Run("send Menu SettingToMenu"));
		// Opening the score panel delays its interstitial: none has appeared by 0.4 seconds, and
		// one has by 0.6.
		Run("wait 1", "send Menu MenuToScore");
		Assert.DoesNotContain("interstitial", Run("wait 0.4"));
		Assert.Contains("[ads] interstitial shown", Run("wait 0.2"));
		Run("send Menu ScoreToMenu", "wait 1");
		Assert.Contains("[ads] interstitial shown", Run("send Menu MenuToStore"));
	}

	[Fact]
	public void J17_ShareLinksAndQuit()
	{
		Open();
		Assert.Contains("[activity] start android.intent.action.SEND text/plain android.intent.extra.SUBJECT=Sniper Shooter android.intent.extra.TEXT=Come and play", Run("send Menu ShareLink Come and play"));
		Assert.Contains("OpenURL: https://example.com/game", Run("send Menu openurl https://example.com/game"));
		Assert.Contains("Application.Quit", Run("send Menu exitGame"));
	}

	[Fact]
	public void J18_MenuPropsTurnPlayAndAppear()
	{
		Open();
		Shop();
		Run("wait 1");
		// About a second after the shop opens, the gun model has turned roughly 10 degrees.
		Assert.InRange(Object("Gun_modal").transform.localEulerAngles.y, 9, 11);
		Assert.Equal("Idle", Object("Figure").GetComponent<Animator>().state);
		Assert.Equal("Salute", Object("Guard").GetComponent<Animator>().state);
		Assert.True(Active("Smoke(Clone)"));
		Assert.False(Active("Figure/Gun"));
		// The figure's gun is still hidden a second in and appears after a further 31.5 seconds.
		Run("wait 31.5");
		Assert.True(Active("Figure/Gun"));
	}

	// Rules the jobs rest on.

	[Fact]
	public void QuestProgressComesFromEachStatisticAndCountsTheReadyOnes()
	{
		var stats = new Dictionary<string, int> { { "Total HeadShot", 5 }, { "Total Distance Shot", 50 }, { "Total Enemies Kill In Mission1", 2 }, { "Total Enemy In Mission 1", 4 } };
		foreach (var (weapon, kills) in new[] { ("Sniper", 5), ("Shotgun", 5), ("M4", 30), ("AK47", 5), ("M1911", 35), ("MP5", 5), ("FNP", 35) })
			stats["Total Enemies Kills By Weapon " + weapon] = kills;
		foreach (var stat in stats)
			PlayerPrefs.SetInt(stat.Key, stat.Value);
		// A completed quest (TaskCompleted5) keeps its saved percentage, here -50, instead of
		// having it worked out again.
		Open("Total Time Played", 1200f, "TaskCompleted5", 1, "Temp_percentage =5", -50);
		Run("send Menu MenuToQuest", "wait 0.1");
		// Percentages are not capped at 100 (200, 116). Ten keys are at 100 or above (1, 11, 3,
		// 55, 6, 56, 66, 7, 57 and 67), which matches QuestCount 10, and the completed key 5 is
		// not counted.
		var expected = new Dictionary<int, int> { { 1, 200 }, { 11, 100 }, { 2, 50 }, { 3, 100 }, { 13, 50 }, { 4, 50 }, { 5, -50 }, { 15, 50 }, { 55, 100 }, { 65, 85 },
			{ 6, 100 }, { 56, 116 }, { 66, 100 }, { 7, 100 }, { 57, 116 }, { 67, 100 }, { 77, 87 }, { 97, 70 }, { 9, 50 }, { 0, 0 } };
		foreach (var e in expected)
			Assert.Equal((e.Key, e.Value), (e.Key, Pref("Temp_percentage =" + e.Key)));
		Assert.Equal("10", Text("QuestCount"));
		Assert.Equal("使用FNP-90进行 [40] 次击杀", Object("QuestList").GetComponent<Quest>().QuestTask[77]);
	}

	[Fact]
	public void TooFewCashOrMedalsOpenTheShopkeeperOnlineOrOffline()
	{
		Open("TotalDoller", 29, "TotalMedal", 5);
		Shop();
		foreach (string net in new[] { "on", "off" })
		{
			// Each offline dialog has a _withoutnet twin.
			string variant = net == "off" ? "_withoutnet" : "";
			// 29 cash is one short of the AK-47's 30, and 5 medals are far short of gun 3's 50. So
			// each Buy_Gun opens the matching shopkeeper panel, the medal panel replaces the cash
			// panel, and nothing is bought.
			Run("net " + net, "send Menu SelectGun 2", "send Menu Buy_Gun");
			Assert.True(Active("Shopkeeper/Panel/Cash" + variant));
			Run("send Menu SelectGun 3", "send Menu Buy_Gun");
			Assert.True(Active("Shopkeeper/Panel/Medal" + variant));
			Assert.False(Active("Shopkeeper/Panel/Cash" + variant));
		}
		Assert.False(Active("BuyGun"));
		Assert.Equal((29, 5, 0), (Pref("TotalDoller"), Pref("TotalMedal"), Pref("IsGunBuyed2")));
	}

	[Fact]
	public void GunsAreBoughtByMedalsAndOfflineTheAdOfferIsDimmed()
	{
		Open("TotalDoller", 30, "TotalMedal", 50);
		Shop();
		Run("net off", "send Menu SelectGun 2", "send Menu Buy_Gun");
		Assert.True(Active("BuyGun"));
		// Offline, the video offer in the buy dialog is disabled and greyed to 0.3.
		Assert.False(Object("BuyGun/Panel/ADS").GetComponent<Button>().enabled);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Object("BuyGun/Panel/ADS").GetComponent<Image>().color);
		Run("send Menu SelectGun 3", "send Menu Buy_Gun", "send Menu YesBuyGun");
		// Gun 3 costs 50 medals and no cash: medals go 50 → 0 and cash stays at 30.
		Assert.Equal((30, 0, 1), (Pref("TotalDoller"), Pref("TotalMedal"), Pref("IsGunBuyed3")));
		Assert.False(Active("Gun4/lock"));
	}

	[Fact]
	public void ItemDialogsOfflineAndTooFewMedals()
	{
		Open("TotalDoller", 15, "TotalMedal", 3);
		Shop();
		Run("net off", "send Menu openOtherItem armor", "send Menu Buy_OtherItem", "send Menu ItemUpgrade");
		Assert.True(Active("BuyItem/Panel/Armor_withoutnet"));
		Assert.True(Active("UpgradeItem/Panel/ADS_withoutnet"));
		Run("send Menu YesBuyOtherItem", "send Menu YesUpgradeItem", "send Menu ItemUpgrade");
		// 15 cash buys one armor and 3 medals buy one upgrade, leaving 0 of each. The next upgrade
		// and the next purchase therefore open the offline shopkeeper panels.
		Assert.Equal((0, 1, 0, 2), (Pref("TotalDoller"), Pref("TotalArmor"), Pref("TotalMedal"), Pref("upgradearmor")));
		Assert.True(Active("Shopkeeper/Panel/Medal_withoutnet"));
		Run("send Menu Buy_OtherItem");
		Assert.True(Active("Shopkeeper/Panel/Armor_withoutnet"));
	}

	[Fact]
	public void SettingsAreReadBackWhenTheMenuOpensAgain()
	{
		Open();
		// Loading Mission1 leaves the menu, and the second Open rebuilds it from the saved
		// settings. Quality was not touched, so it stays on.
		Run("send Menu MenuToSetting", "send Sound set_isOn false", "send MusicToggle set_isOn false", "send Sensitivity set_value 0.25", "load Mission1");
		Open();
		Assert.False(Object("Sound").GetComponent<Toggle>().isOn);
		Assert.True(Object("Quality").GetComponent<Toggle>().isOn);
		Assert.Equal(0.25f, Value("Sensitivity"));
		Assert.Equal(0f, Object("Click").GetComponent<AudioSource>().volume);
		Assert.False(Object("Music").GetComponent<AudioSource>().isPlaying);
		Assert.False(PlayerPref.IsSoundOn);
	}

	[Fact]
	public void ThePaidAnswerRemovesAdsAndTheirButtons()
	{
		Open();
		int paid = -1;
		PayManager._instance.register_ordercb(id => paid = id);
		Run("send PayManager click_showpay", "send PayManager clickbtn_noad");
		PayManager._instance.paySuccess("0");
		Assert.Equal(1, Pref("pay_noad"));
		Assert.False(Active("adbtn"));
		Assert.False(Active("noadtip"));
		Assert.False(Active("noadbtn2"));
		PayManager._instance.orderSuccess("2");
		Assert.Equal(2, paid);
		// Registering a new callback calls it at once with the last order id: 2 × 10 = 20.
		PayManager._instance.register_ordercb(id => paid = id * 10);
		Assert.Equal(20, paid);
		Run("send PayManager showRemoveAdBt");
		Assert.False(Active("adbtn"));
	}

	[Fact]
	public void OrderSuccessAloneGrantsNoAdsAndPaidNoAdsSkipsTheAds()
	{
		Open();
		// orderSuccess with id 0 on its own sets pay_noad. After that a video rewards with no ad
		// shown, and the interstitial and the banner each just log ==haspaynoad==, twice in all.
		Run("send PayManager orderSuccess 0");
		Assert.Equal(1, Pref("pay_noad"));
		Assert.False(Active("noadbtn2"));
		bool rewarded = false;
		ADManager._instance.showVideo(() => rewarded = true);
		string shown = Run("send ADManager showInsert", "send ADManager showBanner");
		Assert.True(rewarded);
		Assert.Equal(2, Count(shown, "==haspaynoad=="));
		Assert.DoesNotContain("[ads]", shown);
	}

	[Fact]
	public void VideoCallbacksReachTheirCallers()
	{
		Open();
		var callback = new Callback();
		ADManager._instance.showVideo(callback, 4);
		Run("wait 0.1", "send ADManager onVideoFailed");
		// Show, complete and close come first, and failed comes only from the explicit message.
		// The delegate form gets reward, closed and failed in that order.
		Assert.Equal(new[] { "show 4", "complete 4", "close 4", "failed 4" }, callback.calls);
		var calls = new List<string>();
		ADManager._instance.showVideo(() => calls.Add("reward"), () => calls.Add("failed"), () => calls.Add("closed"));
		Run("wait 0.1", "send ADManager onVideoFailed");
		Assert.Equal(new[] { "reward", "closed", "failed" }, calls);
		// With ggtype 0, a video completes at once with no show or close, and an interstitial only
		// logs the type.
		ADManager._instance.ggtype = 0;
		var test = new Callback();
		ADManager._instance.showVideo(test, 1);
		Assert.Equal(new[] { "complete 1" }, test.calls);
		Assert.Contains("==ggtype == 0==", Run("send ADManager showInsert"));
	}

	[Fact]
	public void TimeOutsExitAndSdkPagesAnswer()
	{
		Open();
		var calls = new List<string>();
		ADManager._instance.setTimeOut(() => calls.Add("timeout"), 0.5f);
		ADManager._instance.reigstExitCb(() => calls.Add("exit"));
		ADManager._instance.enterVivoGameCenter(() => calls.Add("centre"));
		// Time is frozen for both waits. Nothing has fired after 0.4 seconds, yet the timeout
		// still comes first among the calls, ahead of exit and game centre.
		Time.timeScale = 0;
		Run("wait 0.4");
		Assert.Empty(calls);
		Run("wait 0.2");
		Time.timeScale = 1;
		string asked = Run("send ADManager exitGame", "send ADManager unityExitGame", "send ADManager enterVivoGameCenterSucccess", "send ADManager yizc", "send ADManager more", "send ADManager androidToast hi");
		Assert.Equal(new[] { "timeout", "exit", "centre" }, calls);
		// The game-centre line is looked for in all the output, since it may come before the
		// commands gathered in asked.
		Assert.Contains("[sdk] game centre asked", output.ToString());
		foreach (string line in new[] { "[ads] interstitial shown", "[sdk] exit dialog asked", "[sdk] privacy policy asked", "[sdk] more games asked", "[toast] hi" })
			Assert.Contains(line, asked);
	}

	[Fact]
	public void TimeOutsDueInOneFrameAllRunAndACallbackMayAddMore()
	{
		Open();
		var calls = new List<string>();
		ADManager ads = ADManager._instance;
		ads.setTimeOut(() => calls.Add("first"), 0.01f);
		ads.setTimeOut(() => calls.Add("second"), 0.01f);
		Run("net on");
		// By the end of that Run, both 0.01-second timeouts have fired in the order they were set.
		Assert.Equal(new[] { "first", "second" }, calls);
		ads.setTimeOut(() => { ads.setTimeOut(() => calls.Add("third"), 0.01f); ads.setTimeOut(() => calls.Add("fourth"), 0.01f); }, 0.01f);
		ads.setTimeOut(() => calls.Add("late"), 1f);
		Assert.DoesNotContain("Exception", Run("net on", "net on"));
		// The outer timeout adds third and fourth from inside its own callback without an
		// exception, giving 2 + 2 = 4 calls. The late timeout, due in a second, has not run yet.
		Assert.Equal(4, calls.Count);
	}

	[Fact]
	public void TheCnLocaleShowsTheLogoTakesTheAdFrequencyAndHidesRemoveAds()
	{
		Environment.SetEnvironmentVariable("LOCALE", "CN");
		Environment.SetEnvironmentVariable("GGTYPE", "2");
		try
		{
			Open();
		}
		finally
		{
			// The variables are cleared in finally, so later tests see the default locale and ad
			// type even if Open throws.
			Environment.SetEnvironmentVariable("LOCALE", null);
			Environment.SetEnvironmentVariable("GGTYPE", null);
		}
		Assert.Equal(2, ADManager._instance.ggtype);
		Assert.True(Active("ADCanvas/Image"));
		Assert.False(Active("adbtn"));
		// Only one of two interstitials asked for 2.5 seconds apart is shown, and the logo image
		// is gone by then.
		Assert.Equal(1, Count(Run("send ADManager showInsert", "wait 2.5", "send ADManager showInsert"), "[ads] interstitial shown"));
		Assert.False(Active("ADCanvas/Image"));
		Assert.Contains("[toast] 在支付过程中", Run("send PayManager clickbtn_noad", "send PayManager clickbtn_noad"));
	}

	[Fact]
	public void ThePrefsAreKeptInTheProgramsFileBetweenRuns()
	{
		string was = Directory.GetCurrentDirectory();
		// Both runs share a new temporary working directory, and the old one is restored in
		// finally.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		try
		{
			Console.SetIn(new StringReader("wait 2.1\nsend Menu MenuToStore\nsend Menu GetMoreCash\nwait 0.1\nsend Menu MenuToSetting\nsend Sensitivity set_value 0.25\n"));
			// The first run plays the script until input ends, and the second reads only quit.
			// Afterwards the prefs hold the 15 cash, the 0.25 sensitivity, Star 0 = 2 and a quest
			// percentage.
			Program.Main();
			Console.SetIn(new StringReader("quit\n"));
			Program.Main();
		}
		finally
		{
			Directory.SetCurrentDirectory(was);
		}
		Assert.Equal((15, 0.25f, 2), (Pref("TotalDoller"), PlayerPrefs.GetFloat("sensivity"), Pref("Star 0")));
		Assert.True(PlayerPrefs.HasKey("Temp_percentage =1"));
	}
}
