/*
 * These xUnit tests drive each script through the engine classes. Each test puts a component on a
 * fresh GameObject, sets its fields, sends lifecycle methods by name with SendMessage and then
 * checks object state. The tests share static state: Application, PlayerPrefs, the ad counters and
 * banner list, the billing instance, ui.language, game.playerTurn and Camera.main. For that reason
 * parallel runs are turned off, and the ad tests measure changes from counts read at their start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Each component gets its own object named after its type, so tests share objects only through
	/// static state.
	/// </summary>
	static T make<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	[Fact]
	public void menusShowOneAtATime()
	{
		var menus = make<menuManager>();
		GameObject start = new("start"), shop = new("shop");
		menus.startMenu = start; menus.all = new[] { start, shop };
		menus.gameObject.SendMessage("Awake");
		Assert.Equal(60, Application.targetFrameRate);
		menus.setSt(shop);
		Assert.False(start.activeSelf); Assert.True(shop.activeSelf);
		// The shop menu is hidden first and setSt leaves it hidden, so setSt is expected not to
		// show the menu it is given.
		shop.SetActive(false); menus.setSt(shop);
		Assert.False(shop.activeSelf);
		// setAll is expected to hide the start menu and show the shop, which was hidden before.
		start.SetActive(true); menus.setAll();
		Assert.False(start.activeSelf); Assert.True(shop.activeSelf);
	}

	/// <summary>
	/// Sets the shared language, sends only Start, and reads the Text when useTextUI is set and the
	/// sample field otherwise.
	/// </summary>
	static string localize(SystemLanguage language, bool useTextUI, params string[] contents)
	{
		ui.language = language;
		var title = make<localizer>();
		title.tx = title.gameObject.AddComponent<Text>(); title.useTextUI = useTextUI; title.contents = contents;
		title.gameObject.SendMessage("Start");
		return useTextUI ? title.tx.text : title.sample;
	}

	[Fact]
	public void localizerPicksTheLanguageOrFallsBack()
	{
		// Spanish picks the second entry and its escaped \n becomes a real line break. Korean has
		// no entry and French's entry is empty, so both fall back to the first.
		Assert.Equal("hola\nya", localize(SystemLanguage.Spanish, true, "hi", "hola\\nya"));
		Assert.Equal("hi", localize(SystemLanguage.Korean, true, "hi", "hola"));
		Assert.Equal("hi", localize(SystemLanguage.French, false, "hi", "hola", ""));
	}

	[Fact]
	public void guideLineTurnsWithTheCameraAndThePlayer()
	{
		Camera.main = make<Camera>();
		Camera.main.transform.eulerAngles = new Vector3(0, 30, 0);
		var guide = make<guideLine>();
		game.playerTurn = 0; guide.gameObject.SendMessage("LateUpdate");
		Assert.Equal(30, guide.transform.eulerAngles.y);
		game.playerTurn = 1; guide.gameObject.SendMessage("LateUpdate");
		// Player 0 copies the camera's yaw of 30, and player 1 adds 180 for 210.
		Assert.Equal(210, guide.transform.eulerAngles.y);
	}

	[Fact]
	public void savedPicksSetTheCarsAtAwakeAndWhenTheShopCloses()
	{
		var shop = make<ui>();
		var cars = make<carManager>();
		cars.ui = shop; shop.shopLine = new GameObject[3]; cars.ar_car = new GameObject[3]; cars.ar_sampleCar = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var line = make<shopListLine>();
			// Line codes 100 to 102 make the saved keys shopLinePick100 to shopLinePick102.
			line.lineCode = 100 + i; shop.shopLine[i] = line.gameObject;
			for (int j = 0; j < 2; j++)
			{
				var item = make<shopList>();
				item.transform.SetParent(line.transform);
				item.prefab = new[] { new GameObject($"car{i}{j}"), new GameObject($"sample{i}{j}") };
			}
		}
		// The third line has no saved pick, so Awake is expected to keep this preset car.
		cars.ar_car[2] = new GameObject("kept");
		shop.shopLine[0].GetComponent<shopListLine>().pick(1);
		// Awake applies the pick saved for the first line, and child 1 gives car01 and sample01.
		cars.gameObject.SendMessage("Awake");
		Assert.Equal("car01", cars.ar_car[0].name); Assert.Equal("sample01", cars.ar_sampleCar[0].name);
		Assert.Equal("kept", cars.ar_car[2].name);
		shop.shopLine[1].GetComponent<shopListLine>().pick(0);
		// The pick is saved, then closeShop raises OnShopClose, after which sampleToCar maps the
		// second line's sample10 back to car10.
		shop.closeShop();
		Assert.Equal("car10", cars.sampleToCar(cars.ar_sampleCar[1]).name);
		Assert.Null(cars.sampleToCar(new GameObject("unknown")));
	}

	[Fact]
	public void bannerIsMadeOnceAndHiddenOnlyOnceLoaded()
	{
		var ads = make<ads_forUM>();
		// Banners stay in a static list, so counts are taken relative to what earlier tests made.
		int made = GoogleMobileAd.banners.Count;
		ads.showBanner();
		// With useAds still false, showBanner makes no banner.
		Assert.Equal(made, GoogleMobileAd.banners.Count);
		ads.useAds = true;
		ads.hideBanner();
		UM_AdManager.instance.offline = true;
		// Offline, the banner never loads, so hideBanner is expected to leave it visible.
		ads.showBanner(); ads.showBanner(); ads.hideBanner();
		var banner = GoogleMobileAd.banners[^1];
		Assert.True(banner.IsVisible);
		UM_AdManager.instance.offline = false;
		ads.showBanner();
		// All three showBanner calls together made one banner.
		Assert.Equal(made + 1, GoogleMobileAd.banners.Count);
		Assert.True(banner.IsLoaded); Assert.True(banner.IsVisible);
		ads.hideBanner();
		Assert.False(banner.IsVisible);
	}

	[Fact]
	public void fullScreenAdsFollowTheCounterAndPauseTheSound()
	{
		var ads = make<ads_forUM>();
		ads.useAds = true;
		ads.gameObject.SendMessage("Start");
		int shown = GoogleMobileAd.interstitialsShown;
		var paced = "";
		// The cumulative counts 0,1,1,1,1,2 put ads on the second and sixth rounds.
		for (int i = 0; i < 6; i++) { ads.screenReload(); ads.showScreen(); paced += GoogleMobileAd.interstitialsShown - shown; }
		Assert.Equal("011112", paced);
		var off = make<ads_forUM>();
		off.gameObject.SendMessage("Start");
		off.screenReload();
		Assert.False(GoogleMobileAd.interstitialLoaded);
		// The other instance has useAds false, so neither of its calls shows the ad just loaded,
		// and the total stays at the two from the rounds.
		ads.screenLoad(); off.counter = 0; off.showScreen(); off.showScreenDirect();
		Assert.Equal(shown + 2, GoogleMobileAd.interstitialsShown);
		PlayerPrefs.SetInt("option_sound", 0);
		// Opening and closing happen in one call, so pause reflects the close handling: paused
		// when option_sound is 0, playing when it is 1.
		ads.screenLoad(); ads.showScreenDirect();
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetInt("option_sound", 1);
		ads.screenLoad(); ads.showScreenDirect();
		Assert.False(AudioListener.pause);
	}

	/// <summary>
	/// A fresh billing instance starts with only this price and nothing owned. inApp's Start is not
	/// sent, so billing stays unconnected until a test sends it.
	/// </summary>
	static inAppProduct product(string price, bool consumable)
	{
		UM_InAppPurchaseManager.instance = new UM_InAppPurchaseManager();
		UM_InAppPurchaseManager.instance.prices["item"] = price;
		var button = make<inAppProduct>();
		button.id = "item"; button.consumable = consumable; button.inApp = make<inApp>();
		button.bt = button.gameObject.AddComponent<Button>(); button.tx = make<Text>();
		button.lockMark = new GameObject("lock"); button.haveMark = new GameObject("have");
		button.gameObject.SendMessage("Awake"); button.gameObject.SendMessage("OnEnable");
		return button;
	}

	[Fact]
	public void productShowsItsPriceOnceBillingConnects()
	{
		var button = product("0.99", true);
		Assert.True(button.lockMark.activeSelf); Assert.False(button.bt.interactable);
		// Connecting raises the finished event that reaches the product, which is expected to show
		// getPrice's result, 0.99 $.
		button.inApp.gameObject.SendMessage("Start");
		Assert.Equal("0.99 $", button.tx.text);
		Assert.False(button.lockMark.activeSelf); Assert.True(button.bt.interactable);
	}

	[Fact]
	public void blankPriceLocksAndAnOwnedProductShowsOnlyItsMark()
	{
		// A blank price still makes getPrice return " $", yet the product is expected to stay
		// locked.
		var blank = product("", false);
		blank.inApp.gameObject.SendMessage("Start");
		Assert.True(blank.lockMark.activeSelf); Assert.False(blank.bt.interactable);
		var owned = product("2.99", false);
		// Once owned, the product is expected to show only its owned mark and hide the lock and
		// the price text.
		UM_InAppPurchaseManager.instance.owned.Add("item");
		owned.inApp.gameObject.SendMessage("Start");
		Assert.True(owned.haveMark.activeSelf);
		Assert.False(owned.lockMark.activeSelf); Assert.False(owned.tx.gameObject.activeSelf);
	}

	[Fact]
	public void purchaseEndsUnpaidAndTheProductIsCheckedAgain()
	{
		var button = product("4.99", false);
		button.inApp.gameObject.SendMessage("Start");
		// Clearing the text lets the assertion prove that buy refreshes the product. The purchase
		// finishes unpaid, so check still reports the item as not owned.
		button.tx.text = "";
		button.inApp.buy("item");
		Assert.Equal("4.99 $", button.tx.text);
		Assert.False(button.haveMark.activeSelf); Assert.False(button.inApp.check("item"));
	}
}
