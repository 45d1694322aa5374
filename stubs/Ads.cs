// Stand-in for the ad service, which can't run here: ads load at once when asked, unless offline, and nobody watches them.
using UnityEngine;

public class GoogleMobileAdBanner
{
	public bool IsLoaded, IsVisible;
	public Action<GoogleMobileAdBanner> OnLoadedAction = delegate { };
}

public class UM_AdManager
{
	public static UM_AdManager instance = new();
	public bool offline;
	public void Init() { }
	public int CreateAdBanner(TextAnchor anchor) { GoogleMobileAd.banners.Add(new GoogleMobileAdBanner()); return GoogleMobileAd.banners.Count; }
	public bool IsBannerLoaded(int id) => GoogleMobileAd.GetBanner(id).IsLoaded;
	public void RefreshBanner(int id) { if (offline) return; var b = GoogleMobileAd.GetBanner(id); b.IsLoaded = true; b.OnLoadedAction(b); }
	public void ShowBanner(int id) => GoogleMobileAd.GetBanner(id).IsVisible = true;
	public void HideBanner(int id) => GoogleMobileAd.GetBanner(id).IsVisible = false;
}

public static class GoogleMobileAd
{
	public static List<GoogleMobileAdBanner> banners = new();
	public static bool interstitialLoaded;
	public static int interstitialsShown;
	public static event Action OnInterstitialLoaded = delegate { }, OnInterstitialOpened = delegate { }, OnInterstitialClosed = delegate { };
	public static GoogleMobileAdBanner GetBanner(int id) => id > 0 && id <= banners.Count ? banners[id - 1] : null;
	public static void LoadInterstitialAd() { interstitialLoaded = true; OnInterstitialLoaded(); }
	public static void ShowInterstitialAd()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		interstitialsShown++;
		OnInterstitialOpened();
		OnInterstitialClosed();
	}
}
