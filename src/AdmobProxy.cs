/*
 * Static wrapper around a single Admob interstitial. Init must run first, because Cache, IsReady
 * and Display all use the instance it creates. Cache requests an ad with fixed keywords and
 * gender, IsReady polls it, and Display shows it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobProxy
{
	private static string __appID;
	
	private static InterstitialAd __admob;
	
	public static void Init (string appID)
	{
		__appID = appID;
		__admob = new InterstitialAd(__appID);
		ElvevoAdsMediator.Log("init Admob");
	}
	
	public static void Cache ()
	{
		ElvevoAdsMediator.Log( "caching Admob");
		AdRequest request = new AdRequest.Builder()
        .AddKeyword("game")
        .AddKeyword("simulation")
		.AddKeyword("Android")
        .SetGender(Gender.Male)
        .Build();
		// Loading reuses the one instance made in Init, so no new InterstitialAd is created for
		// each request.
		__admob.LoadAd(request);
	}
	
	public static bool IsReady ()
	{
		ElvevoAdsMediator.Log("Admob ready : "+__admob.IsLoaded());
		return __admob.IsLoaded();
	}
	
	public static void Display ()
	{
		//need to check IsReady() if given time's not enough
		ElvevoAdsMediator.Log("Display Admob");
		__admob.Show();
	}
}
