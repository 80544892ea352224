using UnityEngine;

/// <summary>
/// Reschedules two reminder notifications on each start. Each stored ID is cancelled first, then a
/// new notification is scheduled and its ID saved in PlayerPrefs, so repeated starts replace the
/// pair rather than stack it. It then reports ComponentInitialized.
/// </summary>
public class NotificationManager : MonoBehaviour {
	// Use this for initialization
	void Initialize () {

		string key = "shortNotif";
		if(PlayerPrefs.HasKey(key))
			EtceteraAndroid.cancelNotification(PlayerPrefs.GetInt(key));
		// 60 * 30 seconds is a 30-minute delay; the second notification uses 60 * 60 * 24, one
		// day.
		int notifId = EtceteraAndroid.scheduleNotification(60 * 30, SmartLocalization.LanguageManager.Instance.GetTextValue("notifTitle"), SmartLocalization.LanguageManager.Instance.GetTextValue("notifSubtitle"), SmartLocalization.LanguageManager.Instance.GetTextValue("notifTicker"), string.Empty, -1);
		PlayerPrefs.SetInt(key, notifId);
		
		key = "longNotif";
		if(PlayerPrefs.HasKey(key))
			EtceteraAndroid.cancelNotification(PlayerPrefs.GetInt(key));
		notifId = EtceteraAndroid.scheduleNotification(60 * 60 * 24, SmartLocalization.LanguageManager.Instance.GetTextValue("notifTitle"), SmartLocalization.LanguageManager.Instance.GetTextValue("notifSubtitle"), SmartLocalization.LanguageManager.Instance.GetTextValue("notifTicker"), string.Empty, -1);
		PlayerPrefs.SetInt(key, notifId);

		SendMessage("ComponentInitialized");
	}
	

}
