using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;

/**
 * Place on an empty GameObject in our Unity designer
 * 
 */
public class AdmobDisplayer : MonoBehaviour
{
	//EDITOR SETUP
	//Google Admob unit ID
	public string androidID = string.Empty;
	public string wp8ID = string.Empty;
	public string iosID = string.Empty;
	
	//if true, we're going to display the interstitial right after the AdmobDisplayer start, and destroy it afterward
	//if you display it manually, the adsDisplayer will be destroyed right after
	//(physically, AdmobDisplayer just keep a static instance of the interstitial during its life (about 60s, to have cache), then it's destroyed)
	public bool autoDisplay = true;
	
	//some keywords sent to Google/Admob, to better display the ads
	public string[] keywords;
	
	//we're loading into the main scene without interstitial,
	//but that's required that you start your awaken sequence,
	//meaning that we can't cache anything on the first one usualy because the user will
	//directly notcie the ads that's coming
	//so if zero, we're gonna request an Ads asap
	//else we're not, until the countgonna fit the moduloCount one
	public int requestCountToStart;
	
	//when ad's not displayed and autoDisplay == true, and you immediatly destroy this component,
	//the interstitial will still being loaded, but you can't display it (see previous paras) => the current activity will be lost
	//if you're not welcome with that, just put a timeout, see example below
	public float timeout = 3;
	private bool interstitialDisplayed = false;
	
	//hide / Display stuff while loading ads
	//useful because it's taking some ms/s to load, and you already awaited a little bit to see ads
	public GameObject[] hiddenWhenLoading;
	public GameObject[] visibleWhenLoading;
	
	private string __interstitialID;
	
	private InterstitialAd __interstitial;
	
	/// <summary>
	/// These are static, so a preloaded ad outlives this component. The next AdmobDisplayer with
	/// the same unit ID reuses it.
	/// </summary>
	private static string __cachedInterstitialID = string.Empty;
	private static InterstitialAd __preloadedInterstitial = null;
	private static AdRequest __request = null;
	
	private void LoadAd()
	{
		// Create an empty ad request.
		AdRequest.Builder builder = new AdRequest.Builder();
        
		for (int i = 0 ; i < keywords.Length ; i++ )
		{
			builder.AddKeyword(keywords[i]);
		}

		AdRequest request = builder.Build();
		// Kept so PreloadNext can reuse the last request's keywords.
		__request = request;
		// Initialize an InterstitialAd.

		if ( __preloadedInterstitial != null && __cachedInterstitialID == __interstitialID )
		{
			//using a preloaded ID
			__interstitial = __preloadedInterstitial;
			// Cleared so only one displayer takes a given preloaded ad.
			__preloadedInterstitial = null;
		}
		else
		{
			__interstitial = new InterstitialAd(__interstitialID);
		}
			
		// Called when an ad request has successfully loaded.
		__interstitial.AdLoaded += (object sender, EventArgs args) =>
		{
			// Shows only if autoDisplay is still set. The timeout clears it, so a late load stays
			// hidden.
			if ( autoDisplay )
			{
				interstitialDisplayed = true;
				__interstitial.Show();
			}
		};
 
		// Both failure and close release the ad, restore the loading visuals and preload one for
		// the next displayer.
		__interstitial.AdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) =>
		{
			DestroyAd();
			SetAsLoading(false);
			//preload the next
			PreloadNext();
		} ;
		
		__interstitial.AdClosed += (object sender, EventArgs args) =>
        {
			DestroyAd();
			SetAsLoading(false);
			//preload the next
			PreloadNext();
		};
		// A preloaded ad may already be loaded. It is then shown at once, with no new request and
		// no timeout.
		if ( __interstitial.IsLoaded() && autoDisplay)
		{
			DisplayAd();
		}
		else
		{	
			__interstitial.LoadAd(request);
			if ( autoDisplay )
			{
				StartTimeout();
			}
		}
	}
	
	/// <summary>
	/// Reuses __request from the last LoadAd.
	/// </summary>
	void PreloadNext()
	{
		__cachedInterstitialID = __interstitialID;
		__preloadedInterstitial = new InterstitialAd(__interstitialID);
		__preloadedInterstitial.LoadAd(__request);
	}
	
	public void DisplayAd()
	{
		//nothing to show: loading was skipped (requestCountToStart), or the ad was already dropped
		if ( __interstitial == null )
		{
			return;
		}
		if ( __interstitial.IsLoaded() )
		{
			interstitialDisplayed = true;
			__interstitial.Show();
		}
		else
		{
			//we're going to Display it as soon as possible
			autoDisplay = true;
			// Turning autoDisplay on lets the AdLoaded handler show the ad, unless the timeout
			// fires first.
			StartTimeout();
		}
	}
	
	void DestroyAd()
	{
		if ( __interstitial != null )
		{
			__interstitial.Destroy();
		}
		
		__interstitial = null;
	}
	
	void StartTimeout()
	{
		StartCoroutine(CheckTimeout());
	}
	
	//timeout check
	IEnumerator CheckTimeout()
	{
		yield return new WaitForSeconds(timeout);
		// If nothing is shown within timeout seconds (3 by default), the ad is dropped and a new
		// one is preloaded, unless a failure or an earlier timeout already did so.
		if ( !this.interstitialDisplayed && __interstitial != null )
		{
			DestroyAd();
			autoDisplay = false;
			//here, you can still display the ads if it comes whether to destroy of not
			SetAsLoading(false);
			PreloadNext();
		}
	}
	void OnDestroy ()
	{
		DestroyAd();
	}
	
	//editor setup
	void Awake ()
	{
		// Only androidID is used as the unit ID.
		__interstitialID = androidID;

		// The count is stored per unit ID and rises on every Awake, including skipped ones. With
		// requestCountToStart 2, counts 0 and 1 skip and loading starts at count 2.
		int requestCount = PlayerPrefs.GetInt(__interstitialID+"request", 0);
		PlayerPrefs.SetInt(__interstitialID+"request", requestCount+1);

		if ( requestCount >= requestCountToStart )
		{
			SetAsLoading(true);
			LoadAd();
		}
		else
		{
			SetAsLoading(false);
		}
	}
	
	// sets 'loaded' mode to all object in 'loaded' list and inverse for 'loading' list
	// 'loaded' mode is when the ad's loaded and displayable
	//'loading' mode is while it's loading => if it's taking too long
	public void SetAsLoading(bool b)
	{
		// Every array entry must be assigned, because a null entry throws.
		for ( int i = 0 ; i < hiddenWhenLoading.Length ; i++ )
		{
			hiddenWhenLoading[i].SetActive(!b);
		}
		for ( int i = 0 ; i < visibleWhenLoading.Length ; i++ )
		{
			visibleWhenLoading[i].SetActive(b);
		}
	}

}
