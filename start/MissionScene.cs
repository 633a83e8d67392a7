// The scenes "Mission1" to "Mission5": one builder for the HUD, the player, the intro, the
// enemies and the props, with each mission's own values and elements.
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds one mission scene in code. Build takes the mission number from 1 to 5 and reads every
/// per-mission array below at mission - 1.
/// </summary>
static class MissionScene
{
	/// <summary>
	/// Names, Tasks and Kills are internal because the menu also reads them through
	/// BuildMissionInfo. Each array has one entry per mission, in mission order.
	/// </summary>
	internal static readonly string[] Names = { "SuicideFactory", "TimeBomb", "DataCenter", "Hostage", "Minefield" };
	internal static readonly string[] Tasks =
	{
		"Eleminate all Enemies in the first mission",
		"Defuse the time bomb within 2 minutes and eliminate all 6 enemies",
		"Destroy the 2 computers within 3 minutes and eliminate all 6 enemies",
		"Free the hostage and eliminate all 6 enemies",
		"Eliminate all 8 enemies; beware the suicide bomber and the mines",
	};
	/// <summary>
	/// Build splits this count over two enemy areas. For example, 10 gives five enemies in each
	/// area, and an odd count such as 7 gives 3 and then 4.
	/// </summary>
	internal static readonly int[] Kills = { 10, 6, 6, 6, 8 };
	/// <summary>
	/// Dates and Locations reach the scene only through the AllMissionInfo object that
	/// BuildMissionInfo fills.
	/// </summary>
	static readonly string[] Dates = { "03.04.2019", "11.04.2019", "19.04.2019", "27.04.2019", "05.05.2019" };
	static readonly string[] Locations = { "Old factory", "Harbour", "Data centre", "Village", "Desert camp" };
	// The extra task of missions 2 and 3: how many, and the time limit in minutes.
	static readonly int[] ExtraItems = { 0, 1, 2, 0, 0 };
	/// <summary>
	/// A zero in ExtraItems means the mission has no extra task. For example, mission 3 gets
	/// IsExtraItemPick true, 2 items and 3 minutes, while mission 1 gets false, 0 and 0.
	/// </summary>
	static readonly int[] ExtraMinutes = { 0, 2, 3, 0, 0 };

	/// <summary>
	/// The order of the steps matters. Fill can only use a field as a parent after an earlier Fill
	/// has set it, as with shop.Cash, task.TargetTask and the completed and game-over panels.
	/// </summary>
	public static void Build(int mission)
	{
		// Five scripts share the GP_Manager object. The rest of Build wires them to each other and
		// to the HUD through their fields.
		GameObject gp = Kit.Obj("GP_Manager");
		GP_manager manager = gp.AddComponent<GP_manager>();
		GP_animation task = gp.AddComponent<GP_animation>();
		ExtraItemADs shop = gp.AddComponent<ExtraItemADs>();
		Target target = gp.AddComponent<Target>();
		StartLevel_info start = gp.AddComponent<StartLevel_info>();
		AllMissionInfo info = BuildMissionInfo();

		// The player, its cameras and weapons.
		GameObject player = Kit.Obj("FPS Player");
		FPSPlayer fpsPlayer = player.AddComponent<FPSPlayer>();
		fpsPlayer.WeaponEffectsComponent = player.AddComponent<WeaponEffects>();
		GameObject mainCamera = Kit.Obj("Main Camera", player);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		CameraControl control = mainCamera.AddComponent<CameraControl>();
		mainCamera.AddComponent<ColorCorrectionCurves>().enabled = false;
		Camera weaponCamera = Kit.Add<Camera>("Weapon Camera", player);
		GameObject weapons = Kit.Obj("Weapons", player);
		PlayerWeapons order = weapons.AddComponent<PlayerWeapons>();
		// The primary and secondary guns chosen in the menu, named as the quests count their kills.
		string[] guns = { "Sniper", "M4", "AK47", "FNP" };
		order.weaponOrder = new[]
		{
			Weapon(guns[PlayerPrefs.GetInt("Primary")], weapons, true, 20, 40, 5),
			Weapon(guns[PlayerPrefs.GetInt("Secandary", 1)], weapons, false, 20, 40, 5),
			Weapon("Grenade", weapons, false, 3, 5, 1),
		};
		control.playerObj = player;
		control.weaponObj = weapons;

		// The HUD: each object is named after the field that holds it.
		manager.is_apply_change = true;
		manager.info = info;
		manager.hints = new[] { "Aim for the head.", "Buy health and ammo in the shop.", "Armor lasts 15 seconds.", "Watch the clock." };
		GameObject canvas = Kit.Obj("Canvas", gp);
		// task and shop share this one Canvas.
		task.m_Canvas = shop.m_Canvas = canvas.AddComponent<Canvas>();
		GameObject hud = Kit.Obj("Menu", canvas);
		Fill(shop, hud, "Cash");
		Fill(shop, shop.Cash.gameObject, "TxtCash");
		GameObject powerbar = Kit.Obj("powerbar", hud);
		Kit.Add<Image>("bar_simple", powerbar);
		Kit.Add<Image>("bar_glow", powerbar, false);
		GameObject controls = Kit.Obj("FPSMenu", canvas);
		GameObject pause = Kit.Obj("Pause", canvas, false);
		// PowerBar is an Image on the powerbar object itself, separate from its two child images
		// bar_simple and bar_glow.
		var main = manager.GPMain = new GP_manager.GP_MainC
		{
			Menu = hud,
			FPSMenu = controls,
			Pause = pause,
			TxtCash = shop.TxtCash,
			powerbar = powerbar,
			PowerBar = powerbar.AddComponent<Image>(),
			crossHair1 = Kit.Add<Image>("crossHair1", controls).gameObject,
			crossCentre = Kit.Add<Image>("crossCentre", controls).gameObject,
		};
		// Every name becomes a child of hud. GlowArmor and healthanimation are created active, so
		// the next two lines hide them.
		Fill(main, hud, "TxtMedal", "TxtHealth", "TxtBulletLeft", "TxtTime", "TxtKill", "TxtAmmo", "TxtGarnade", "TxtArmor", "ImgArmor", "GlowArmor", "ArmorAds", "healthanimation");
		Fill(main, canvas, "Minimap");
		main.GlowArmor.SetActive(false);
		main.healthanimation.SetActive(false);
		manager.GPZoom = new GP_manager.Zoom { WeaponCamera = weaponCamera };
		Fill(manager.GPZoom, controls, "MainMenu", "Jump", "garnade", "Gun", "MoveInput", "ZoomSlider");
		Fill(manager.GPZoom, canvas, "Zoomimage");
		manager.GPZoom.Zoomimage.SetActive(false);
		manager.GPZoom.ZoomSlider.value = 15;

		// The pause, game-completed and game-over panels.
		GameObject panel = Kit.Obj("Panel", pause);
		Kit.Obj("BOTTOM", panel, false);
		Kit.Obj("BOTTOM_withoutnet", panel, false);
		// The pause and resume buttons also show and hide the Pause panel.
		Button pauseButton = Kit.Add<Button>("BtnPause", controls);
		pauseButton.onClick.AddListener(manager.Pause);
		pauseButton.onClick.AddListener(() => pause.SetActive(true));
		Button resumeButton = Kit.Add<Button>("BtnResume", panel);
		resumeButton.onClick.AddListener(manager.Resume);
		resumeButton.onClick.AddListener(() => pause.SetActive(false));
		manager.GPGamePause = new GP_manager.GP_GamePause { Pause = pause };
		Fill(manager.GPGamePause, pause, "hint");
		// music is a child of GP_Manager rather than of the pause panel, and it starts playing
		// during the build.
		Fill(manager.GPGamePause, gp, "music");
		manager.GPGamePause.music.Play();
		manager.GPGameCompleted = new GP_manager.GP_GameComplete { Gamecompleted = Kit.Obj("GameCompleted", canvas, false) };
		Fill(manager.GPGameCompleted, manager.GPGameCompleted.Gamecompleted, "TxtCash", "TxtQuest", "Hint");
		manager.GPGameOver = new GP_manager.GP_GameOver { GameOver = Kit.Obj("GameOver", canvas, false) };
		Fill(manager.GPGameOver, manager.GPGameOver.GameOver, "Cash", "Quest", "Hint");
		// For mission 2 this gives IsExtraItemPick true, 1 item and 2 minutes.
		manager.GPMissionInfo = new GP_manager.GP_MissionInfo
		{
			IsExtraItemPick = ExtraItems[mission - 1] > 0,
			TotalExtraItemPick = ExtraItems[mission - 1],
			TotalExtraItemTime = ExtraMinutes[mission - 1],
		};

		// The task notices, the pop-up notices and the shop panels, hidden.
		Fill(task, canvas, "TargetTask", "ExtraTaskComplete");
		Fill(task, task.TargetTask.gameObject, "TxtTargetTask");
		Fill(task, task.ExtraTaskComplete.gameObject, "TxtExtraTaskComple");
		// Fill creates each of these as a direct child of the canvas. Fields typed GAui start
		// hidden.
		Fill(shop, canvas, "health", "bullets", "Lackofcash", "AmmoEquiped", "armorEquiped", "healthEquiped", "healthFull", "HeadShoot",
			"MagazineFull", "FreeGrenade", "FreeArmor", "EnjoyingWindow", "RateusWindow", "TextMinesNearby", "TextExtraWarning");
		Fill(shop, shop.bullets.gameObject, "TxtAmo");
		Fill(shop, shop.Lackofcash.gameObject, "LackoffCash_Health", "LackoffCash_Bullet");
		Fill(shop, gp, "counting", "AudioHeadShoot", "AudioSwipe");
		shop.player = fpsPlayer;
		shop.Grenade_amo = order.weaponOrder[2].GetComponent<WeaponBehavior>();

		// The intro: the typewriter chain (after the Info panel in missions 1 and 2), then the
		// flying camera and the target task.
		GameObject chain = Kit.Obj("MissionInfo", null, false);
		chain.AddComponent<Canvas>();
		GameObject flying = Kit.Obj("FlyingCamera", null, false);
		flying.AddComponent<Camera>();
		string[] lines = { "Name", "Date", "Location", "Initialize" };
		Typewriter previous = null;
		// The loop links the four lines in order: Name, Date, Location, Initialize. Only Name has
		// doStart set, and each later writer is reached through the previous writer's
		// nextTypewriter.
		for (int i = 0; i < lines.Length; i++)
		{
			GameObject line = Kit.Obj(lines[i], chain);
			Typewriter writer = line.AddComponent<Typewriter>();
			writer.MissionDetailsTextField = line.AddComponent<Text>();
			writer.ads = line.AddComponent<AudioSource>();
			writer.ObAllmissoninfo = info;
			writer.IsName = i == 0;
			writer.IsDate = i == 1;
			writer.IsLocation = i == 2;
			writer.IsInitialize = i == 3;
			writer.doStart = i == 0;
			writer.info = chain;
			writer.FlyingCamera = flying;
			if (previous != null)
				previous.nextTypewriter = writer;
			previous = writer;
		}
		start.other_level_info = chain;
		start.FlyingCamera = flying;
		// For missions 3 to 5 no Info panel is built, so Level_One_info is left unset.
		if (mission <= 2)
		{
			GameObject intro = Kit.Obj("Info", null, false);
			Info news = intro.AddComponent<Info>();
			news.m_Canvas = intro.AddComponent<Canvas>();
			Fill(news, intro, "title", "skip", "music");
			news.Missioninfosimple = chain;
			start.Level_One_info = intro;
		}

		// The enemies, in two areas: the first half, then the rest; and a dead body.
		int kills = Kills[mission - 1];
		target.GPTargetArea = new Target.GP_TargetArea[2];
		for (int a = 0; a < 2; a++)
		{
			GameObject area = Place("Area" + (a + 1), 0, 0, 30 + 30 * a);
			// first offsets the enemy numbers in the second area. For 7 kills, count is 3 and then
			// 4, and the second area starts at Enemy4.
			int first = a * (kills / 2), count = a == 0 ? kills / 2 : kills - kills / 2;
			var enemies = new GameObject[count];
			for (int i = 0; i < count; i++)
				enemies[i] = Enemy("Enemy" + (first + i + 1), area, 5 * i - 10);
			target.GPTargetArea[a] = new Target.GP_TargetArea { Enemyies = enemies };
		}
		GameObject body = Place("DeadBody", -15, 0, 20);
		body.AddComponent<Animator>();
		body.AddComponent<EnemyDeath>();

		// Each mission's own elements, then the props every mission has.
		if (mission == 2)
			BuildTimeBomb();
		if (mission == 3)
			for (int i = 1; i <= 2; i++)
			{
				// The two computers are placed at x = -10 and x = 10. Both point their MiniMap at
				// the HUD's Minimap.
				ComputerDestroy computer = Place("Computer" + i, 20 * i - 30, 0, 20).AddComponent<ComputerDestroy>();
				Fill(computer, computer.gameObject, "lcd", "MMIcon");
				computer.lcd.AddComponent<Renderer>();
				computer.MiniMap = main.Minimap;
			}
		if (mission == 4)
		{
			GameObject hostage = Place("Hostage", -20, 0, 10);
			hostage.AddComponent<NavMeshAgent>();
			hostage.AddComponent<Animator>();
			Hostage freed = hostage.AddComponent<Hostage>();
			// HostageTarget is a separate root object, 10 units behind the hostage on z.
			freed.Target = Place("HostageTarget", -20, 0, 0).transform;
			freed.Player = player.transform;
		}
		if (mission == 5)
		{
			GameObject bomber = Place("SuicideBomber", 40, 0, 0);
			bomber.AddComponent<Animator>();
			Suicide suicide = bomber.AddComponent<Suicide>();
			suicide.Target = player.transform;
			suicide.exp_obj = bomber.AddComponent<ExplosiveObject>();
			GameObject mine = Place("Mine", 0, 0, -20);
			mine.AddComponent<Renderer>();
			mine.AddComponent<MineLight>();
		}
		// Each prop type gets its own root object, named after the type and carrying one component
		// of that type.
		foreach (System.Type prop in new[] { typeof(MouseCursor), typeof(TimeManager), typeof(LookPoint), typeof(LookTarget), typeof(MovePoint), typeof(SuperLevelOptimizer), typeof(ADShowInGame) })
			Kit.Obj(prop.Name).AddComponent(prop);
		Place("MovePointout", 0, 10, 30).AddComponent<MovePointout>();
	}

	// Mission 2's bomb, ticking, with a crate beside it that the aim can leave to.
	static void BuildTimeBomb()
	{
		// The bomb's audio starts at build time. SparkEffect and TxtDiffuse are created active by
		// Fill, so they are hidden straight after.
		GameObject site = Place("TimeBomb", 0, 0, 20);
		site.tag = "timeBomb";
		site.AddComponent<SphereCollider>();
		TimeBomb bomb = site.AddComponent<TimeBomb>();
		bomb.aSource = site.AddComponent<AudioSource>();
		bomb.aSource.Play();
		Fill(bomb, site, "TxtTimeBump", "Bar", "SparkEffect", "TxtDiffuse", "AsBombDifuse", "MMIcon");
		bomb.SparkEffect.SetActive(false);
		bomb.TxtDiffuse.SetActive(false);
		// The crate is 3 units off the bomb on both x and z and has only a collider.
		Place("Crate", 3, 0, 17).AddComponent<SphereCollider>();
	}

	// Also the menu's: the five missions' name, task, date, location and kills.
	internal static AllMissionInfo BuildMissionInfo()
	{
		// Each call creates a new AllMissionInfo object. The object receives the static arrays
		// themselves, not copies.
		AllMissionInfo info = Kit.Obj("AllMissionInfo").AddComponent<AllMissionInfo>();
		info.MissionName = Names;
		info.MissionTask = Tasks;
		info.MissionDate = Dates;
		info.MissionLocation = Locations;
		info.TotalKillInMission = Kills;
		return info;
	}

	// Each named field of a script, or of one of its inspector groups, gets a new child of that
	// name: a hidden panel for a GAui, a plain object for a GameObject, else one with that component.
	static void Fill(object fields, GameObject parent, params string[] names)
	{
		foreach (string name in names)
		{
			FieldInfo field = fields.GetType().GetField(name);
			GameObject child = Kit.Obj(name, parent, field.FieldType != typeof(GAui));
			field.SetValue(fields, field.FieldType == typeof(GameObject) ? child : child.AddComponent(field.FieldType));
		}
	}

	/// <summary>
	/// Creates the weapon object and its WeaponBehavior together. Only the primary gun is passed
	/// active.
	/// </summary>
	static GameObject Weapon(string name, GameObject weapons, bool active, int ammo, int maxAmmo, int bulletsLeft)
	{
		WeaponBehavior weapon = Kit.Add<WeaponBehavior>(name, weapons, active);
		weapon.ammo = ammo;
		weapon.maxAmmo = maxAmmo;
		weapon.bulletsLeft = bulletsLeft;
		return weapon.gameObject;
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are world coordinates. For example,
	/// enemies land at their area's world z.
	/// </summary>
	static GameObject Place(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = Kit.Obj(name, parent);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The HealthBar child starts hidden. StartAnimaton gets AnimationNamme "Idle".
	/// </summary>
	static GameObject Enemy(string name, GameObject area, float x)
	{
		GameObject enemy = Place(name, x, 0, area.transform.position.z, area);
		enemy.AddComponent<CharacterDamage>();
		enemy.AddComponent<EPower>();
		enemy.AddComponent<EnemyVisible>().HealthBar = Kit.Obj("HealthBar", enemy, false);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<StartAnimaton>().AnimationNamme = "Idle";
		return enemy;
	}
}
