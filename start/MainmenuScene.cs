// The "Mainmenu" scene: the ad and payment managers, kept across scenes, and the menu.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class MainmenuScene
{
	/// <summary>
	/// Services come first. The mission info is built once and shared by Loading and the level
	/// selection.
	/// </summary>
	public static void Build()
	{
		BuildServices();
		AllMissionInfo info = MissionScene.BuildMissionInfo();

		GameObject menu = Kit.Obj("Menu");
		MM_manager manager = menu.AddComponent<MM_manager>();
		MM_Animation anim = menu.AddComponent<MM_Animation>();
		MM_Setting setting = menu.AddComponent<MM_Setting>();
		menu.AddComponent<Loading>().info = info;
		videoShow video = menu.AddComponent<videoShow>();
		// The video reward panel reports to this menu manager.
		video.mm_Manager = manager;

		GameObject sounds = Kit.Obj("Sounds");
		Kit.Add<AudioSource>("Click", sounds);
		anim.Fire = Kit.Add<AudioSource>("Fire", sounds).gameObject;
		manager.counting = Kit.Add<AudioSource>("Counting", sounds);
		setting.OBSound = sounds.transform;
		// Created with no parent, so the music source isn't among OBSound's children.
		setting.bbmusic = Kit.Add<AudioSource>("Music", null);

		GameObject canvas = Kit.Obj("MenuCanvas");
		anim.m_Canvas = canvas.AddComponent<Canvas>();
		// MainMenu starts active. The other panels built through Panel start inactive unless
		// passed true.
		anim.MainMenu = Panel("MainMenu", canvas, true);
		GameObject main = anim.MainMenu.gameObject;
		GameObject gunModal = Kit.Obj("Gun_modal", null, false);
		gunModal.AddComponent<RotateGameobject>();
		manager.OBMenu = new MM_manager.Menu { TxtCash = Kit.Label("Cash", main), TxtMedal = Kit.Label("Medal", main), Gun_modal = gunModal };
		manager.TextTotalQuest = Kit.Label("QuestCount", main);
		// The same exit window object is held by both the animation and the manager.
		anim.Exit_window = manager.Exit_window = Kit.Obj("Exit_window", canvas, false);
		anim.Exit_window.AddComponent<InertEnable>();

		anim.LevelSelection = Panel("LevelSelection", canvas);
		anim.LevelSelection.gameObject.AddComponent<InsShow>().ShowOnEnable = true;
		// Four star sprites in order, and five level rows filled by the loop below.
		manager.OBLevelselection = new MM_manager.LevelSelection { info = info, Star = Kit.Arts("stars0", "stars1", "stars2", "stars3"), LevelSelectionO = new GameObject[5] };
		for (int i = 0; i < 5; i++)
		{
			// Each level row gets the child names the level selection code looks up.
			GameObject level = manager.OBLevelselection.LevelSelectionO[i] = Kit.Obj("Level" + (i + 1), anim.LevelSelection.gameObject);
			Kit.Label("LevelName", level);
			Kit.Label("TargetTask", level);
			Kit.Add<Slider>("Slider", level);
			Kit.Obj("Lock", level);
			Kit.Add<Image>("Stars", level);
		}

		anim.Shop = Panel("Shop", canvas);
		BuildShop(manager, anim, gunModal);

		anim.Store = Panel("Store", canvas);
		GameObject store = anim.Store.gameObject;
		store.AddComponent<InertEnable>().isdelay = true;
		manager.OBStore = new MM_manager.Store { TxtCash = Kit.Label("Cash", store), TxtMedal = Kit.Label("Medal", store) };

		anim.Score = Panel("Score", canvas);
		GameObject score = anim.Score.gameObject;
		InsShow scoreAds = score.AddComponent<InsShow>();
		// The score panel's ad is shown on enable after a 0.5 second delay.
		scoreAds.ShowOnEnable = scoreAds.IsDelay = true;
		scoreAds.DelayTime = 0.5f;
		manager.OBScore = new MM_manager.Score
		{
			TxtKill = Kit.Label("Kills", score),
			TxtHeadshot = Kit.Label("Headshots", score),
			TxtTotalTime = Kit.Label("Time", score),
			TxtMedal = Kit.Label("Medal", score),
			TxtCash = Kit.Label("Cash", score),
		};

		// Built active, unlike the other panels except MainMenu. Unity calls Quest.Start only on
		// an active object, so the quest list fills when the scene loads.
		anim.Quest = Panel("Quest", canvas, true);
		anim.Quest.startHidden = true;
		GameObject quest = anim.Quest.gameObject;
		manager.OBQuest = new MM_manager.Quest { TxtCash = Kit.Label("Cash", quest), TxtMedal = Kit.Label("Medal", quest) };
		anim.QuestMedal = Kit.Add<GAui>("QuestMedal", quest, false);
		// The count label is shared: the menu manager holds it and Quest writes
		// PlayerPref.TotalQuest into it.
		BuildQuests(quest, manager.TextTotalQuest);

		anim.Setting = Panel("Setting", canvas);
		GameObject settings = anim.Setting.gameObject;
		InsShow settingAds = settings.AddComponent<InsShow>();
		settingAds.RefreshBanner = settingAds.ShowOnDisable = true;
		setting.sound = Switch("Sound", settings);
		setting.music = Switch("MusicToggle", settings);
		setting.quality = Switch("Quality", settings);
		setting.auto_shoot = Switch("AutoShoot", settings);
		setting.sensitivity = Kit.Add<Slider>("Sensitivity", settings);

		// Reward panel with four hidden children, one per reward kind.
		video.RewardAds_panal = Kit.Obj("RewardPanel", canvas, false);
		video.RewardAds = Kit.Obj("Reward", video.RewardAds_panal);
		Kit.Label("RewardText", video.RewardAds);
		foreach (string item in new[] { "grenade", "armor", "medal", "cash" })
			Kit.Obj(item, video.RewardAds, false);

		BuildProps();
	}

	static GAui Panel(string name, GameObject parent, bool active = false)
	{
		// Inactive by default.
		return Kit.Add<GAui>(name, parent, active);
	}

	static Toggle Switch(string name, GameObject parent)
	{
		// A toggle with a "Background" image child.
		Toggle toggle = Kit.Add<Toggle>(name, parent);
		Kit.Add<Image>("Background", toggle.gameObject);
		return toggle;
	}

	// A hidden dialog with a Panel holding hidden children of the given names.
	static GameObject Dialog(string name, GameObject parent, params string[] children)
	{
		GameObject dialog = Kit.Obj(name, parent, false);
		GameObject panel = Kit.Obj("Panel", dialog);
		foreach (string child in children)
			Kit.Obj(child, panel, false);
		return dialog;
	}

	// The weapon shop: a gun panel per gun, the 3D guns on their stand, stats, buy and upgrade
	// buttons and their dialogs.
	static void BuildShop(MM_manager manager, MM_Animation anim, GameObject gunModal)
	{
		GameObject shop = anim.Shop.gameObject;
		GameObject gunButtons = Kit.Obj("BtnGuns", shop), itemButtons = Kit.Obj("BtnOtherItem", shop, false);
		string[] names = { "Sniper", "M4", "AK-47", "FNP-90" };
		// The per-gun arrays are indexed in the order of names. upgradePrice has five entries,
		// matching the five upgrade bars built below.
		var w = manager.OBWeapon = new MM_manager.Weapon
		{
			GunName = names,
			IsBuyedByDoller = new[] { true, true, true, false },
			GunPrice = new[] { 0, 0, 30, 50 },
			range = new[] { 60, 40, 50, 45 },
			damage = new[] { 70, 50, 60, 40 },
			accuracy = new[] { 80, 50, 45, 55 },
			upgRange = new[] { 90, 70, 80, 75 },
			upgDamage = new[] { 100, 80, 90, 70 },
			upgAccuracy = new[] { 95, 80, 75, 85 },
			upgradePrice = new[] { 15, 30, 45, 60, 75 },
			grenadePrice = 15,
			ArmorPrice = 15,
			OtherItemPrice = new[] { 0, 3, 6, 9, 12 },
			Gun = names.Select(n => Kit.Obj(n, gunModal, false)).ToArray(),
			GunPanel = new GameObject[names.Length],
			TxtTotalDaller = Kit.Label("Cash", shop),
			TxtTotalMedal = Kit.Label("Medal", shop),
			TxtTotalGarnade = Kit.Label("Grenades", shop),
			TxtTotalArmor = Kit.Label("Armors", shop),
			TxtGunName = Kit.Label("GunName", shop),
			primary = Kit.Add<Image>("BtnPrimary", gunButtons).gameObject,
			secondary = Kit.Add<Image>("BtnSecondary", gunButtons).gameObject,
			Select_Pr_Sec = Kit.Art("selected"),
			UnSelect_Pr_Sec = Kit.Art("unselected"),
			CSliders = Kit.Obj("Sliders", shop),
			Buy = Kit.Obj("Buy", gunButtons, false),
			upgrade = Kit.Obj("Upgrade", gunButtons, false),
			ItemUpgrade = Kit.Obj("ItemUpgrade", itemButtons, false),
			CGarnade = Kit.Obj("CGarnade", shop, false),
			CArmor = Kit.Obj("CArmor", shop, false),
			BtnOtherItem = itemButtons,
			BtnGuns = gunButtons,
			LOfMondy = Dialog("Shopkeeper", shop, "Cash", "Medal", "Grenade", "Armor", "Cash_withoutnet", "Medal_withoutnet", "Grenade_withoutnet", "Armor_withoutnet"),
			SWantoBuyGun = Dialog("BuyGun", shop),
			SWantoBuyOtherItem = Dialog("BuyItem", shop, "Grenade", "Armor", "Grenade_withoutnet", "Armor_withoutnet"),
			SWantoUpgradeGun = Dialog("UpgradeGun", shop),
			SWantoUpgradeItem = Dialog("UpgradeItem", shop, "ADS", "ADS_withoutnet"),
		};
		manager.ColorDark = new Color(0.3f, 0.3f, 0.3f);
		manager.ColorLowAlpha = new Color(1, 1, 1, 0.3f);
		GameObject guns = Kit.Obj("Guns", shop);
		// One panel per gun, "Gun1" to "Gun4", each with hidden lock, primary, secondary and price
		// children.
		for (int i = 0; i < names.Length; i++)
		{
			GameObject panel = w.GunPanel[i] = Kit.Obj("Gun" + (i + 1), guns);
			Kit.Obj("lock", panel, false);
			Kit.Obj("primary", panel, false);
			Kit.Obj("secondary", panel, false);
			Kit.Label("Text", Kit.Obj("price", panel, false));
		}
		// Stats in the shop; the B... ones (before, top, after) in the upgrade dialog.
		GameObject upgradeStats = w.SWantoUpgradeGun.transform.Find("Panel").gameObject;
		// Reflection over Weapon's public Slider fields: each gets a Slider named after the field
		// minus its first two characters. Fields starting with "slB" go under the upgrade dialog
		// and the rest under Sliders. This must run after w is assigned.
		foreach (var f in typeof(MM_manager.Weapon).GetFields().Where(f => f.FieldType == typeof(Slider)))
			f.SetValue(w, Kit.Add<Slider>(f.Name.Substring(2), f.Name.StartsWith("slB") ? upgradeStats : w.CSliders));
		w.txtCDollerBuy = Kit.Label("Text", Kit.Obj("CDoller", w.Buy));
		// The cash and medal holders are the parents of their labels, so the label and its holder
		// stay paired.
		w.CDoller = w.txtCDollerBuy.transform.parent.gameObject;
		w.TxtCMedalUpgrade = Kit.Label("Text", Kit.Obj("CMedal", w.Buy));
		w.CMedal = w.TxtCMedalUpgrade.transform.parent.gameObject;
		w.CTxtupgradePrice = Kit.Label("price", w.upgrade);
		Kit.Label("price", w.ItemUpgrade);
		GameObject levels = Kit.Obj("UpgradeLevel", shop);
		// Bar0 to Bar4, all hidden.
		w.CUpdrage = Enumerable.Range(0, 5).Select(n => Kit.Obj("Bar" + n, levels, false)).ToArray();
		// A clickable ad button with an icon inside the buy-gun dialog.
		Image ads = Kit.Add<Image>("ADS", w.SWantoBuyGun.transform.Find("Panel").gameObject);
		ads.gameObject.AddComponent<Button>();
		Kit.Add<Image>("icon", ads.gameObject);
		anim.ShopCash = Kit.Add<GAui>("ShopCash", shop, false);
		anim.ShopMedal = Kit.Add<GAui>("ShopMedal", shop, false);
	}

	// The quest list: "quest1 (1)" to "quest1 (100)" with what Quest shows on each. Quest n-1
	// asks (n-1)/10+1 times its kind's step (kills, minutes, -, headshots, sniper, shotgun or M4,
	// AK-47 or M9, MP5 or FNP-90 kills, -, metres) and pays that many times 5 medals.
	static void BuildQuests(GameObject panel, Text count)
	{
		Quest quests = Kit.Add<Quest>("QuestList", panel);
		quests.TextTotalQuest = count;
		quests.Target = new int[100];
		quests.medal = new int[100];
		// Kinds 2 and 8 have step 0. Quest measures those from mission kill counts, not Target.
		int[] step = { 10, 10, 0, 5, 10, 5, 5, 5, 0, 100 };
		for (int i = 0; i < 100; i++)
		{
			// For example i = 23 gives step[3] × 3 = 15 headshots and 15 medals, and i = 99 gives
			// 100 × 10 = 1000 metres and 50 medals.
			quests.Target[i] = step[i % 10] * (i / 10 + 1);
			quests.medal[i] = 5 * (i / 10 + 1);
			// Created in order, so the names match the sequence Quest.Start expects.
			GameObject q = Kit.Obj("quest1 (" + (i + 1) + ")", quests.gameObject);
			Kit.Label("Task", q);
			Kit.Add<Slider>("slider_percentage", q);
			Kit.Label("Txt_percent", q);
			Kit.Label("Text", q);
			Kit.Label("Text_medal", q);
			// These child names must match the ones LogItems looks up.
			Kit.Label("Text", Kit.Obj("Completed", q, false));
			Kit.Obj("GOOD", q, false);
			GameObject claim = Kit.Obj("Claim", q, false);
			Kit.Label("Text", claim);
			Kit.Add<Slider>("No", claim);
			Kit.Add<Slider>("Price", claim);
		}
	}

	// The figures around the menu and an effect MenuInstantiate makes from its prefab.
	static void BuildProps()
	{
		GameObject figure = Kit.Obj("Figure");
		figure.AddComponent<Animator>();
		StartAnimaiotn pose = figure.AddComponent<StartAnimaiotn>();
		pose.anim_name = "Idle";
		pose.Gun = Kit.Obj("Gun", figure);
		GameObject guard = Kit.Obj("Guard");
		guard.AddComponent<Animator>();
		guard.AddComponent<StartAnimaton>().AnimationNamme = "Salute";
		// The smoke sits under a hidden holder, and MenuInstantiate gets it as its prefab.
		GameObject prefabs = Kit.Obj("Prefabs", null, false);
		GameObject smoke = Kit.Obj("Smoke", prefabs);
		smoke.AddComponent<Renderer>();
		Kit.Obj("MenuInstantiate").AddComponent<MenuInstantiate>().Menu = smoke;
	}

	// "ADManager" and "PayManager" keep themselves across scenes; a later copy destroys itself.
	static void BuildServices()
	{
		GameObject ads = Kit.Obj("ADManager");
		// Uses the CN area only when the LOCALE environment variable is exactly "CN", and EN
		// otherwise, including when the variable is unset.
		ads.AddComponent<ADManager>().Locale_area = System.Environment.GetEnvironmentVariable("LOCALE") == "CN" ? ADManager.gnhw.CN : ADManager.gnhw.EN;
		GameObject adCanvas = Kit.Obj("ADCanvas", ads);
		adCanvas.AddComponent<Canvas>();
		Kit.Obj("Image", adCanvas, false);
		GameObject adTest = Kit.Obj("ADTest", adCanvas);
		Kit.Obj("InsertTest", adTest, false);
		// Parented with worldPositionStays false, so it keeps its local layout under ADTest.
		new GameObject("bannerTest", typeof(RectTransform)).transform.SetParent(adTest.transform, false);
		Kit.Obj("videoTest", adTest, false);
		Kit.Obj("gameCenterDialog", adTest, false);

		GameObject pay = Kit.Obj("PayManager");
		PayManager payManager = pay.AddComponent<PayManager>();
		GameObject payCanvas = Kit.Obj("Canvas", pay);
		payCanvas.AddComponent<Canvas>();
		Kit.Obj("PayTest", payCanvas, false);
		// The ad button carries the noads_pay component, and the payment manager keeps a reference
		// to it.
		payManager.adbtn = Kit.Obj("adbtn", payCanvas);
		payManager.adbtn.AddComponent<noads_pay>();
		payManager.noadtip = Kit.Obj("noadtip", payCanvas, false);
		Kit.Obj("noadbtn2", payCanvas).AddComponent<bingOtherNoadBtn>();
	}
}
