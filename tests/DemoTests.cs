/*
 * Drives the demo scene's level selection through messages and checks the level pages, the car
 * shop, buying with saved coins, the sound switch, restart and the item sorter. The constructor
 * sets car model 0, loads the scene and presses Back ten times, so each test starts on the first
 * level page.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests : Play
{
	public DemoTests()
	{
		LevelSelection.carmodel = 0;
		Run("load demo");
		for (int i = 0; i < 10; i++)
			Run("send LevelSelection Btn_Back_level");
	}

	[Fact]
	public void LevelPagesNumberTheLevelsAndLockThosePastTheUnlockedCount()
	{
		Assert.Equal("1", Text("Level (1)/Text"));
		Assert.False(Active("Level (1)/lock"));
		Assert.True(Active("Level (2)/lock"));
		Run("send LevelSelection Btn_Next_level");
		// Six levels to a page: the second page starts at 7, and the slider moves a tenth per
		// page, so it reads 0.1.
		Assert.Equal("7", Text("Level (1)/Text"));
		Assert.True(Active("Level (1)/lock"));
		Assert.Equal(0.1f, Value("LevelSlider"), 3);
		Run("send LevelSelection Btn_Back_level");
		Assert.Equal("1", Text("Level (1)/Text"));
		Assert.False(Active("Level (1)/lock"));
	}

	[Fact]
	public void NextStopsAtTheLastLevelPage()
	{
		// Ten presses reach the last page, whose first level is 1 + 10 × 6 = 61, with the slider
		// at 10 × 0.1 = 1. The other two presses change nothing.
		for (int i = 0; i < 12; i++)
			Run("send LevelSelection Btn_Next_level");
		Assert.Equal("61", Text("Level (1)/Text"));
		Assert.Equal(1f, Value("LevelSlider"), 3);
	}

	[Fact]
	public void CarShopShowsEachCarAndWrapsAround()
	{
		Run("send LevelSelection Btn_car_next");
		Assert.Equal("name_pickup", Sprite("CarName"));
		Assert.Equal("price_500", Sprite("CarPrice"));
		Assert.Equal(40f, Value("Power"));
		Assert.True(Active("CarLock"));
		Assert.Equal("btn_play_locked", Sprite("Btn_play"));
		// Back twice from the pickup passes the jeep and wraps round to the hummer, and Next from
		// there wraps back to the jeep.
		Run("send LevelSelection Btn_car_back", "send LevelSelection Btn_car_back");
		Assert.Equal("name_hummer", Sprite("CarName"));
		Run("send LevelSelection Btn_car_next");
		Assert.Equal("name_jeep", Sprite("CarName"));
		Assert.False(Active("CarLock"));
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndUnlocksIt()
	{
		PlayerPrefs.SetInt("total_coin", 800);
		Run("send LevelSelection Btn_car_next", "send LevelSelection Btn_buy");
		// 800 coins less the pickup's 500 leaves 300.
		Assert.Equal(300, PlayerPrefs.GetInt("total_coin"));
		Assert.Equal("300", Text("Coins"));
		Assert.False(Active("CarLock"));
		Assert.Equal("price_owned", Sprite("CarPrice"));
		Assert.Equal(1, PlayerPrefs.GetInt("is_car_buyed1"));
	}

	[Fact]
	public void TooFewCoinsBuyNothing()
	{
		PlayerPrefs.SetInt("total_coin", 400);
		Run("send LevelSelection Btn_car_next", "send LevelSelection Btn_buy");
		// 400 is under the 500 price, so nothing changes.
		Assert.Equal(400, PlayerPrefs.GetInt("total_coin"));
		Assert.True(Active("CarLock"));
		Assert.Equal(0, PlayerPrefs.GetInt("is_car_buyed1"));
	}

	[Fact]
	public void SoundToggleMutesAndEscapeQuits()
	{
		// The toggle is switched off directly, and soundonoff then reads it and sets the listener
		// volume to 0.
		Object("Sound").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		Run("send LevelSelection soundonoff");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains("Application.Quit", Run("key Escape"));
	}

	[Fact]
	public void RestartReloadsTheDemoScene()
	{
		LevelSelection before = Object("LevelSelection").GetComponent<LevelSelection>();
		Run("send RestartButton Restart");
		LevelSelection after = Object("LevelSelection").GetComponent<LevelSelection>();
		// The old component was destroyed with its scene, so it compares equal to null through the
		// Object == operator while it is still a different instance.
		Assert.True(before == null);
		Assert.NotSame(before, after);
		Run("wait 0.1");
		Assert.Equal("0", Text("Coins"));
	}

	[Fact]
	public void SortedItemsOrdersItsItemsByStartPosition()
	{
		var sorted = Object("SortedItems").GetComponent<SortedItems>();
		Assert.Equal(new[] { "ITEM01", "ITEM75", "ITEM64", "ITEM05" }, sorted.items.Select(i => i.itemName));
	}
}
