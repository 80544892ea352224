/*
 * Static wrapper around Chartboost interstitials at the default location. Init hooks two logging
 * callbacks to the SDK's cache and load-failure events. Cache requests an interstitial, IsReady
 * asks whether one is held, and Display shows it.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostProxy
{
	public static void Init()
	{
		ElvevoAdsMediator.Log( "init Chartboost");
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
	}
	
	public static void Cache()
	{
		ElvevoAdsMediator.Log( "caching chartboost");
		CBExternal.cacheInterstitial(CBLocation.Default);
	}

	public static void didCacheInterstitial(CBLocation location) 
	{
		ElvevoAdsMediator.Log( "didCacheInterstitial: "+location);
	}

	public static void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) 
	{
		ElvevoAdsMediator.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}

	public static bool IsReady()
	{
		ElvevoAdsMediator.Log("chartboost ready : "+CBExternal.hasInterstitial(CBLocation.Default));
		// The SDK is queried a second time here, so the value that was logged and the value that
		// is returned come from separate calls.
		return CBExternal.hasInterstitial(CBLocation.Default);
	}
	
	public static void Display()
	{
		//need to check IsReady() if given time's not enough
		ElvevoAdsMediator.Log("Display Chartboost");
        CBExternal.showInterstitial(CBLocation.Default);
	}
}
