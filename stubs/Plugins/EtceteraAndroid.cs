// Stand-in for the device's notifications (through the Etcetera plug-in): it prints what it is
// asked to schedule or cancel.
using UnityEngine;

public static class EtceteraAndroid
{
	static int lastId;

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
	{
		Debug.Log("[notification] #" + (++lastId) + " in " + secondsFromNow + " s: " + title + " / " + subtitle + " / " + tickerText);
		return lastId;
	}

	public static void cancelNotification(int notificationId) { Debug.Log("[notification] #" + notificationId + " cancelled"); }
}
