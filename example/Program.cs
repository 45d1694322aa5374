// Does the engine's part: builds one scene, calls each script's lifecycle and the player's taps, and prints what each job shows.
using UnityEngine;
using UnityEngine.UI;

// ui.language is initialized from systemLanguage, so the language must be set before ui is first
// used; Spanish picks the title's second entry.
Application.systemLanguage = SystemLanguage.Spanish;
// Billing knows only the prices put in here, and noAds is the product id used below.
UM_InAppPurchaseManager.instance.prices["noAds"] = "1.99";
var scene = new List<GameObject>();
// Creates a GameObject, records it in the scene list so run reaches it, and attaches the one
// component asked for.
T add<T>(string name) where T : Component, new() { var g = new GameObject(name); scene.Add(g); return g.AddComponent<T>(); }
// Objects made with new GameObject instead of add, like the menus and shop lines, never get these
// lifecycle calls.
void run(string method) { foreach (var g in scene) g.SendMessage(method); }

var menus = add<menuManager>("menus");
GameObject startMenu = new("start"), shopMenu = new("shop");
menus.startMenu = startMenu; menus.all = new[] { startMenu, shopMenu };
void showMenus(string when) => Console.WriteLine($"menus {when}: start {startMenu.activeSelf}, shop {shopMenu.activeSelf}");

var title = add<localizer>("title");
title.tx = title.gameObject.AddComponent<Text>();
title.contents = new[] { "Ready?\\nGo!", "¿Listo?\\n¡Vamos!" };

Camera.main = add<Camera>("camera");
// The guide line is expected to copy this 30-degree yaw for player 0 and add a half turn for
// player 1, giving 210.
Camera.main.transform.eulerAngles = new Vector3(0, 30, 0);
var guide = add<guideLine>("guideLine");

var shop = add<ui>("ui");
var cars = add<carManager>("cars");
cars.ui = shop; shop.shopLine = new GameObject[3]; cars.ar_car = new GameObject[3]; cars.ar_sampleCar = new GameObject[3];
for (int i = 0; i < 3; i++)
{
	shop.shopLine[i] = new GameObject("line");
	// A lineCode of i makes pick save under the keys shopLinePick0 to shopLinePick2.
	shop.shopLine[i].AddComponent<shopListLine>().lineCode = i;
	for (int j = 0; j < 2; j++)
	{
		var item = new GameObject("item").AddComponent<shopList>();
		// Parenting in loop order makes child j of a line item j, which is the index that pick
		// saves.
		item.transform.SetParent(shop.shopLine[i].transform);
		item.prefab = new[] { new GameObject($"car{i}{j}"), new GameObject($"sample{i}{j}") };
		// The ??= keeps only each line's first car, so ar_car starts as car00, car10, car20.
		cars.ar_car[i] ??= item.prefab[0];
	}
}
void showCars(string when) => Console.WriteLine($"cars {when}: {string.Join(", ", cars.ar_car.Select(c => c.name))}");

var ads = add<ads_forUM>("ads");
ads.useAds = true;

var product = add<inAppProduct>("noAdsButton");
// inApp gets its own object in the scene, so run("Start") connects billing.
product.id = "noAds"; product.consumable = false; product.inApp = add<inApp>("inApp");
product.bt = product.gameObject.AddComponent<Button>(); product.tx = new GameObject("price").AddComponent<Text>();
product.lockMark = new GameObject("lock"); product.haveMark = new GameObject("owned");
void showProduct(string when) => Console.WriteLine($"product {when}: '{product.tx.text}', button {product.bt.interactable}, lock {product.lockMark.activeSelf}, owned {product.haveMark.activeSelf}");

// Awake and OnEnable run before any Start, so the first product line shows the state before
// billing connects.
run("Awake"); run("OnEnable");
showProduct("before billing connects");
run("Start");
showProduct("after billing connects");
// The full-screen ad opens and closes within one call, so this handler sees the pause state while
// it is open.
GoogleMobileAd.OnInterstitialOpened += () => Console.WriteLine($"full-screen ad open: sound paused {AudioListener.pause}");
run("Update"); run("LateUpdate");

Console.WriteLine($"frame rate {Application.targetFrameRate}");
showMenus("at Awake");
menus.setAll(); showMenus("after setAll");
menus.setSt(shopMenu); showMenus("after opening the shop");
Console.WriteLine($"title in {ui.language}: {title.tx.text}");
Console.WriteLine($"guide line yaw for player 0: {guide.transform.eulerAngles.y}");
// Only LateUpdate runs again, which recomputes the guide line's yaw for the new turn.
game.playerTurn = 1; run("LateUpdate");
Console.WriteLine($"guide line yaw for player 1: {guide.transform.eulerAngles.y}");

showCars("at start");
shop.shopLine[1].GetComponent<shopListLine>().pick(1);
// closeShop raises OnShopClose, after which the cars are expected to reflect the saved pick.
shop.closeShop();
showCars("after picking item 1 of line 1");
Console.WriteLine($"car of sample11: {cars.sampleToCar(cars.ar_sampleCar[1]).name}");

ads.showBanner();
Console.WriteLine($"banner shown: {GoogleMobileAd.GetBanner(1).IsVisible}");
ads.hideBanner();
Console.WriteLine($"banner shown after hideBanner: {GoogleMobileAd.GetBanner(1).IsVisible}");
// Full-screen ads are expected on the second and sixth rounds.
for (int round = 1; round <= 6; round++)
{
	ads.screenReload(); ads.showScreen();
	Console.WriteLine($"round {round}: full-screen ads shown {GoogleMobileAd.interstitialsShown}, sound paused {AudioListener.pause}");
}

// The purchase finishes unpaid, so the product is expected to stay unowned.
product.inApp.buy("noAds");
showProduct("after a purchase (unpaid)");
