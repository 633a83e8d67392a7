// The scenes "Logo" and "demo", built in code as the Unity editor would have saved them, and the
// helpers every scene builder shares. Art is blank placeholders: named empty sprites.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// These are the shared helpers that every scene builder uses to create objects, add components,
/// set labels and make placeholder sprites.
/// </summary>
static class Kit
{
	/// <summary>
	/// The object is parented with worldPositionStays false, then set active or inactive. An
	/// inactive parent still hides an active child.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Creates a Text on a new child object and sets its text. With no text given, the label starts
	/// empty.
	/// </summary>
	public static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Add<Text>(name, parent, active);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Each sprite is a blank placeholder that carries only its name, so the scene output shows it
	/// by name.
	/// </summary>
	public static Sprite Art(string name) { return new Sprite(name); }

	public static Sprite[] Arts(params string[] names) { return names.Select(Art).ToArray(); }
}

/// <summary>
/// Program.Start loads "Logo" first. This scene is one canvas object carrying the loading and fade
/// scripts.
/// </summary>
static class LogoScene
{
	public static void Build()
	{
		GameObject logo = Kit.Obj("Logo");
		logo.AddComponent<Canvas>();
		logo.AddComponent<loadingEnable>();
		logo.AddComponent<FadeShowMM>();
	}
}

static class DemoScene
{
	public static void Build()
	{
		GameObject canvas = Kit.Obj("Canvas");
		LevelSelection levels = Kit.Obj("LevelSelection").AddComponent<LevelSelection>();
		levels.m_Canvas = canvas.AddComponent<Canvas>();

		GameObject page = Kit.Obj("LevelPage", canvas);
		// Both arrays hold six entries in button order. Text_levelno[i] and lock_[i] belong to the
		// button "Level (i+1)", and each lock starts hidden.
		levels.Text_levelno = new Text[6];
		levels.lock_ = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject button = Kit.Obj("Level (" + (i + 1) + ")", page);
			levels.Text_levelno[i] = Kit.Label("Text", button);
			levels.lock_[i] = Kit.Obj("lock", button, false);
		}
		levels.level_slider = Kit.Add<Slider>("LevelSlider", page);

		GameObject cars = Kit.Obj("Cars");
		levels.Cars = Enumerable.Range(1, 6).Select(n => Kit.Obj("Car (" + n + ")", cars)).ToArray();
		GameObject shop = Kit.Obj("CarShop", canvas);
		levels.car_name_sprite = Kit.Arts("name_jeep", "name_pickup", "name_truck", "name_buggy", "name_tank", "name_hummer");
		levels.car_name_img = Kit.Add<Image>("CarName", shop);
		levels.car_name_img.sprite = levels.car_name_sprite[0];
		// There is one more price sprite than car prices; the seventh is named "price_owned".
		levels.car_price_sprite = Kit.Arts("price_free", "price_500", "price_1000", "price_1500", "price_2000", "price_3000", "price_owned");
		levels.car_price_img = Kit.Add<Image>("CarPrice", shop);
		// Price and the three stat arrays line up by car index. For example, index 2 is 1000 coins
		// with power 55, speed 45 and defence 70.
		levels.car_price = new[] { 0, 500, 1000, 1500, 2000, 3000 };
		levels.power = new[] { 30, 40, 55, 60, 80, 90 };
		levels.speed = new[] { 50, 60, 45, 85, 35, 70 };
		levels.defence = new[] { 20, 35, 70, 25, 95, 60 };
		levels.sliderPower = Kit.Add<Slider>("Power", shop);
		levels.sliderspeed = Kit.Add<Slider>("Speed", shop);
		levels.sliderdefence = Kit.Add<Slider>("Defence", shop);
		levels.btn_play_car_img = Kit.Arts("btn_play", "btn_play_locked");
		levels.btn_play_car = Kit.Add<Image>("Btn_play", shop);
		levels.btn_buy_car_img = Kit.Arts("btn_buy", "btn_bought");
		levels.btn_buy_car = Kit.Add<Image>("Btn_buy", shop);
		levels.locks = Kit.Obj("CarLock", shop, false);
		levels.Total_coins = Kit.Label("Coins", shop);

		levels.toggle_sound = Kit.Add<Toggle>("Sound", canvas);
		levels.music = Kit.Art("music");
		levels.img = Kit.Add<Image>("SoundIcon", canvas);
		levels.img.sprite = levels.music;
		// These are set to empty arrays rather than left null.
		levels.img_target_object = new Sprite[0];
		levels.Level_target = new GameObject[0];

		Kit.Obj("RestartButton", canvas).AddComponent<RestartButton>();
		Kit.Obj("SortedItems").AddComponent<SortedItems>();
	}
}
