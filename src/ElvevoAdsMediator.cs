using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Rotates interstitials between networks listed in a downloaded "name=weight;name=weight" text.
/// All state is static, so the static calls work from anywhere once Init has started the download.
/// </summary>
public class ElvevoAdsMediator : MonoBehaviour
{
	//Admob Key for Android
	private string admob_android = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	//Admob Key for Iphone
	private string admob_ios = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	//Admob Key for Windows Phone
	private string admob_wp8 = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

	//here you can see if the sequence is runned [Very usefull debug]
	public GUIStyle style ;
	
	private static ElvevoAdsMediator __instance;

	//if we're current network is the moduloCountth one, we're display an ads
	private static int __moduloCount = 0;
	
	//the list of network label and there coefficient
	private static ArrayList __networks;
	private static ArrayList __weights;
	private static int __totalWeight = 0;
	
	//next network you're going to show
	private static string __nextAdsNetwork;
	
	//if the list is loaded
	private static bool __isMediatorLoaded = false;
	
	//how many ads are not ready
	private static int __errorCount = 0;
	
	void Start () 
	{
	}
	
	/// <summary>
	/// Sends "ComponentInitialized" after a fixed two-second wait, whether or not the list download
	/// has finished.
	/// </summary>
	void Initialize()
	{
		Init();
		StartCoroutine(WaitForLoad());
	}
	
	IEnumerator WaitForLoad()
	{
		yield return new WaitForSeconds(2);
		SendMessage("ComponentInitialized");
	}
	
	IEnumerator LoadList()
	{
		Log("Loading mediator");
		WWW www = new WWW("http://mediation-config.example/static/mediator.txt");
		
		yield return www;
		
		Log("mediator loaded : "+www.error);
		// Only a successful download builds the list. On error the mediator stays unloaded, and
		// hasCachedInterstitial keeps returning false.
		if ( www.error == null || www.error == string.Empty )
		{
			//bullet proof
			__isMediatorLoaded = true;
			__networks = new ArrayList();
			__weights = new ArrayList();
			__totalWeight = 0;
			string datas = www.text;
			// The input "admob=3;chartboost=1" gives two networks and a total weight of 4.
			string[] networks = datas.Split(';');
			for ( int i = 0 ; i < networks.Length ; i++ )
			{
				string[] networkDatas = networks[i].Split('=');
				if ( networkDatas.Length < 2 )
				{
					continue;
				}
				string networkName = networkDatas[0];
				int networkWeight;
				// Entries that are non-numeric, zero or negative are skipped. So is any weight
				// that would push the total past int.MaxValue.
				if ( !int.TryParse(networkDatas[1], out networkWeight) || networkWeight <= 0 || networkWeight > int.MaxValue - __totalWeight )
				{
					continue;
				}
				__networks.Add(networkName);
				__weights.Add(networkWeight);
				__totalWeight += networkWeight;
				Log("adding network : "+networkName);
			}
			//END bullet proof
			cacheNextInterstitial();
		}
	}
	
	static void cacheNextInterstitial ()
	{
		//cache next
		if ( __networks == null || __weights == null || __totalWeight <= 0 )
		{
			return;
		}
		// Range is exclusive at the top. With weights 3 and 1, draws 0 to 2 pick admob and draw 3
		// picks chartboost. The last entry takes any remainder.
		int nextRandNetwork = UnityEngine.Random.Range(0,__totalWeight);
		int index = 0;
		while ( index < __weights.Count - 1 && nextRandNetwork >= (int)__weights[index] )
		{
			nextRandNetwork -= (int)__weights[index];
			index++;
		}
		__nextAdsNetwork = (string)__networks[index];
		// Any other name gets no cache call and never reports ready.
		switch ( __nextAdsNetwork )
		{
		case "chartboost":
			ChartboostProxy.Cache();
			break;
		case "admob":
			AdmobProxy.Cache();
			break;
		}
	}
	
	//Connect functions to buttons
	public static bool hasCachedInterstitial (int moduloCount)
	{
		if ( !__isMediatorLoaded )
		{
			return false;
		}
		__moduloCount++;
		if ( __moduloCount%moduloCount>0 )
		{
			//don't need to display ads
			return false;
		}
		//if one of the network is not ready then we're going to cache and return false
		//then next time
		//then so on...
		//(which could make 2 requests if two network are not ready..
		bool ready = false;
		switch ( __nextAdsNetwork )
		{
		case "chartboost":
			ready = ChartboostProxy.IsReady();
			break;
		case "admob":
			ready = AdmobProxy.IsReady();
			break;
		}
		if ( ready )
		{
			return true;
		}
		
		//if not ready, as we skipped a count, we have to increase modulo count
		__moduloCount--;
		__errorCount++;
		// On every second miss, a fresh network is picked and cached.
		if ( __errorCount > 1 )
		{
			//else we're stuck with no interstitial
			cacheNextInterstitial();
			//then next time
			//then so on...
			//(which could make 2 requests if two network are not ready..
			
			__errorCount = 0;// we're reseting so that we'll make a request at least every 3rd time, as ads are not 100% reliable
		}
		return false;
	}
	
	//Connect functions to buttons
	public static void showInterstitial()
	{
		switch ( __nextAdsNetwork )
		{
		case "chartboost":
			ChartboostProxy.Display();
			break;
		case "admob":
			AdmobProxy.Display();
			break;
		}
		// A new network is picked and cached right after each display.
		cacheNextInterstitial();
	}
	
	void Init ()
	{
		StartCoroutine(LoadList());
		AdmobProxy.Init(admob_android);
		ChartboostProxy.Init();
	}
	
	public static void Log (string msg)
	{
		__log = msg + '\n' + __log;
	}
	/**
 * Below here is not part of the solution, it's just trace to see if the solution is running
 * Below here is not part of the solution, it's just trace to see if the solution is running
 * Below here is not part of the solution, it's just trace to see if the solution is running
 */
	
	private static string __log = string.Empty;
	
	void OnGUIXX()
	{
		//hide me after test
		style.fontSize = 40;
		GUI.Box(new Rect(10,10,600,300),__log,style);
	}
}
