// Small working replacement for SmartLocalization's LanguageManager. A language is a plain file of
// "key=value" lines, Localization/<code>.txt beside the game; the system's language comes from LANG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		public string defaultLanguage = "en";
		Dictionary<string, string> texts;
		public event Action<LanguageManager> OnChangeLanguage;

		public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }
		public static bool HasInstance { get { return instance != null; } }

		/// <summary>The manager is no scene object here, so it already outlives every scene load.</summary>
		public static void SetDontDestroyOnLoad() { }

		public string GetSupportedSystemLanguageCode() { return (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0]; }

		public bool IsLanguageSupported(string languageCode) { return languageCode != "" && File.Exists(FilePath(languageCode)); }

		public void ChangeLanguage(string languageCode)
		{
			texts = Load(languageCode);
			OnChangeLanguage?.Invoke(this);
		}

		public string GetTextValue(string key)
		{
			string value;
			if (texts != null && texts.TryGetValue(key, out value))
				return value;
			return Load(defaultLanguage).TryGetValue(key, out value) ? value : null;
		}

		static string FilePath(string languageCode) { return Path.Combine(AppContext.BaseDirectory, "Localization", languageCode + ".txt"); }

		static Dictionary<string, Dictionary<string, string>> loaded = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>A language's file is read once.</summary>
		static Dictionary<string, string> Load(string languageCode)
		{
			if (!loaded.ContainsKey(languageCode))
				loaded[languageCode] = File.ReadAllLines(FilePath(languageCode)).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));
			return loaded[languageCode];
		}
	}
}
