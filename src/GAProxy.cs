/*
 * Keeps one analytics component alive across scene loads and exposes it statically, so any script
 * can log a screen view through LogScreen once Awake has run.
 */
using UnityEngine;

public class GAProxy : MonoBehaviour {
	
	public static GoogleAnalyticsV3 googleAnalytics;
	// Use this for initialization
	void Awake(){
		DontDestroyOnLoad(this.transform.gameObject);

		googleAnalytics = this.GetComponent<GoogleAnalyticsV3>();
	}

	public static void LogScreen(string screenName){
		AppViewHitBuilder hitBuilderScreenView = new AppViewHitBuilder ();
    	hitBuilderScreenView.SetScreenName (screenName);
		googleAnalytics.LogScreen(hitBuilderScreenView);
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
