using UnityEngine;
using SmartLocalization;

/// <summary>
/// Answers the Initializer's Initialize message. It keeps the language manager across scenes and
/// switches to the device language when that is supported; otherwise it sets English as the
/// default. It then reports ComponentInitialized.
/// </summary>
public class Localisation : MonoBehaviour {
	// Use this for initialization
	void Initialize () {
		
		LanguageManager.SetDontDestroyOnLoad();
		
		LanguageManager languageManager = LanguageManager.Instance;

		
		string systemLanguage = languageManager.GetSupportedSystemLanguageCode();
		Debug.Log("systeme lang  :" + systemLanguage);
		
		if(languageManager.IsLanguageSupported(systemLanguage)){
			Debug.Log("language suported");
			languageManager.ChangeLanguage(systemLanguage);
		}
		else
		{
			Debug.Log("not suported");
			languageManager.defaultLanguage = "en";
		}

		SendMessage("ComponentInitialized");
	}
}
