/*
 * Caches Chartboost's more-apps page at start, wires the attached button to show it, and pulses
 * the "picto" child to draw attention.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;

public class MoreAppsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CBExternal.cacheMoreApps (CBLocation.Default);
			
		// button callback
		GetComponent<Button>().onClick.AddListener(OnClickMoreApps);
		
		// animation
		GameObject buttonContent = transform.Find ("picto").gameObject;
		// Ping-pong style keeps the picto scaling back and forth toward 1.2 every 0.4 seconds.
		TweenScale.Begin(buttonContent, 0.4f, new Vector3(1.2f, 1.2f, 1.2f)).Customize(UITweener.Style.PingPong);	
	}
	
	private void OnClickMoreApps()
	{
		Debug.Log("more apps");
		CBExternal.showMoreApps(CBLocation.Default);
	}
}
