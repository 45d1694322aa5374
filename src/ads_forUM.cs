/*
 * Wraps banner and interstitial ads behind the useAds switch; Start initializes the ad manager and
 * subscribes the interstitial callbacks. Interstitials are throttled by counter: screenReload
 * decrements it and requests a load at its limits or on the first call, handleScreenLoaded marks
 * one ready, and showScreen shows it only once counter reaches zero, then resets counter to
 * fullCount. Audio is paused while an interstitial is open.
 */
using UnityEngine;

public class ads_forUM : MonoBehaviour {
	//Settings
	public bool useAds;

	int bannerId1;
	bool screenLoaded;
	bool bl_bannerLoaded;
	bool bl_createdBanner;

	//Clicker
	bool firstLoad;
	bool bool_show = true;
	public int fullCount = 4; // unter welchen wert bevor fullscreen kommt
	public int counter = 2;
	
	// Use this for initialization
	void Start ()
	{
		UM_AdManager.instance.Init();
		
		GoogleMobileAd.OnInterstitialLoaded += handleScreenLoaded; 
		GoogleMobileAd.OnInterstitialOpened += handleScreenOpened;
		GoogleMobileAd.OnInterstitialClosed += handleScreenClosed;
	}

	public void loadBanner()
	{
		if (useAds)
		{
		}
	}
	
	public void delBanner()
	{
	}
	
	public void hideBanner()
	{
		if (useAds)
		{
			// bl_bannerLoaded becomes true only in handleBannerLoaded, so nothing is hidden before
			// then.
			if (bl_bannerLoaded) 
			{
				UM_AdManager.instance.HideBanner(bannerId1);
			}
		}
	}
	
	public void showBanner()
	{
		if (useAds)
		{
			if (!bl_createdBanner)
			{
				// The banner is created once; later calls reuse bannerId1 and refresh it only if
				// it is not loaded before showing.
				bannerId1 = UM_AdManager.instance.CreateAdBanner(TextAnchor.UpperCenter);
				bl_createdBanner = true;
				if(GoogleMobileAd.GetBanner(bannerId1) != null) 
				{
					GoogleMobileAd.GetBanner(bannerId1).OnLoadedAction += handleBannerLoaded;
				}
			}
			
			
			if(!UM_AdManager.instance.IsBannerLoaded(bannerId1)) {
				UM_AdManager.instance.RefreshBanner(bannerId1);
			}
			
			UM_AdManager.instance.ShowBanner(bannerId1);
		}
	}
	
	public void showScreen ()
	{
		if (useAds)
		{
			// With fullCount 4, a show resets counter to 4, so four screenReload calls (4, 3, 2, 1
			// down to 0) must pass before the next show.
			if (screenLoaded == true && counter <= 0)
			{
				GoogleMobileAd.ShowInterstitialAd();
				counter = fullCount;
				screenLoaded = false;
			}
		}
	}
	
	public void showScreenDirect ()
	{
		if (useAds)
		{
			GoogleMobileAd.ShowInterstitialAd();
		}
	}
	
	public void screenReload ()
	{
		print("ads - screenReload");
		// Right after a show, counter equals fullCount, so the next interstitial is requested on
		// the first reload.
		if (counter >= fullCount)
		{
			screenLoad();
		}
		else if (counter < 0)
		{
			screenLoad();	
		}
		if (!firstLoad)
		{
			screenLoad();
			firstLoad = true;
		}
		counter--;
	}
	
	public void screenLoad ()
	{
		if (useAds)
		{
			print("ads - screenLoad");
			GoogleMobileAd.LoadInterstitialAd();
		}
	}
	
	#region Fullscreen
	
	public void handleScreenLoaded() {
		screenLoaded = true;
	}
	
	#endregion

	public void handleBannerLoaded(GoogleMobileAdBanner banner) {
		bl_bannerLoaded = true;
	}
	
	#region Schließen

	public void handleScreenOpened() {
		AudioListener.pause = true;
	}
	
	public void handleScreenClosed() {
		// A missing option_sound key counts as sound on, so audio resumes.
		if(PlayerPrefs.HasKey("option_sound") && PlayerPrefs.GetInt("option_sound") == 0)
		{
			AudioListener.pause = true;
		}
		else {AudioListener.pause = false;}
	}

	#endregion

	void Update () {
		print(counter);
	}
}
