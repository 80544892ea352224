// Stand-in for the Google Analytics plug-in (an analytics service): it prints each hit.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("[analytics] event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}

	public void LogScreen(AppViewHitBuilder builder) { Debug.Log("[analytics] screen " + builder.screenName); }
}

public class AppViewHitBuilder
{
	public string screenName;

	public AppViewHitBuilder SetScreenName(string screenName)
	{
		this.screenName = screenName;
		return this;
	}
}
