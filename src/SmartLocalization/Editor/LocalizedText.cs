/*
 * Keeps a UI Text showing the LanguageManager string for localizedKey. Start subscribes to
 * language changes and applies the current language at once. OnDestroy unsubscribes only after
 * checking HasInstance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	/// <summary>
	/// Start's GetComponent&lt;Text&gt; relies on this attribute to find a Text on the same object.
	/// </summary>
	[RequireComponent(typeof(Text))]
	public class LocalizedText : MonoBehaviour 
	{
		
		private Text textObject;
		
		public string localizedKey = "INSERT_KEY_HERE";
		
		void Start () 
		{
			textObject = GetComponent<Text>();
			
			LanguageManager languageManager = LanguageManager.Instance;
			
			// Set the object text with the localized value
			languageManager.OnChangeLanguage += OnChangeLanguage;
			OnChangeLanguage(languageManager);
		}
		
		void OnDestroy()
		{
			if (LanguageManager.HasInstance) 
			{
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
			}
		}
		
		void OnChangeLanguage(LanguageManager languageManager)
		{
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
	}
}
