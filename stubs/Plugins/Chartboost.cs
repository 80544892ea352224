// Stand-in for the Chartboost plug-in (an ad network): caching fills at once with a blank
// placeholder; showing prints it and empties the cache.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBImpressionError
	{
		Internal = 0,
	}

	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didCacheInterstitial;
		/// <summary>
		/// This stub never raises it, since every cache succeeds; the Chartboost SDK raises it when
		/// an interstitial fails to load.
		/// </summary>
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

		internal static void CacheInterstitial(CBLocation location) { didCacheInterstitial?.Invoke(location); }
	}

	public static class CBExternal
	{
		static HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial(CBLocation location)
		{
			Cache("interstitial at " + location);
			Chartboost.CacheInterstitial(location);
		}

		public static bool hasInterstitial(CBLocation location) { return cached.Contains("interstitial at " + location); }
		public static void showInterstitial(CBLocation location) { Show("interstitial at " + location); }
		public static void cacheMoreApps(CBLocation location) { Cache("more apps at " + location); }
		public static void showMoreApps(CBLocation location) { Show("more apps at " + location); }

		static void Cache(string ad)
		{
			cached.Add(ad);
			Debug.Log("[chartboost] cached " + ad);
		}

		static void Show(string ad) { Debug.Log(cached.Remove(ad) ? "[chartboost] shown " + ad : "[chartboost] nothing cached for " + ad); }
	}
}
