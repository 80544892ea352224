/*
 * Checks the boot and the components it starts. Play's static constructor boots the game once and
 * records the level at 1 s and at 3 s. Some tests rerun a single component by sending Initialize
 * to a new GameObject. Such a test must restore any shared state it changes, such as the language.
 */
using System;
using System.IO;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
	[Fact]
	public void InitializerLoadsHomeOnceAllFiveComponentsHaveAnswered()
	{
		Play.Do();
		// The mediator answers after 2 s, so the boot waits for it.
		Assert.Equal("boot", Play.levelAfter1s);
		Assert.Equal("home", Play.levelAfter3s);
	}

	[Fact]
	public void SystemLanguageIsUsedWhenItHasAFileAndLocalizedTextFollowsChanges()
	{
		Play.Do("load home", "wait 0.1");
		Assert.Equal("Your truck is waiting", Play.Find<Text>("HomePanel/title").text);
		// A French file plus LANG=fr_FR should switch the language. The title already on screen
		// changes without a reload. The finally block deletes the file and returns to English,
		// because later tests read English strings.
		string french = Path.Combine(AppContext.BaseDirectory, "Localization", "fr.txt");
		File.WriteAllText(french, "notifTitle=Ton camion attend");
		Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
		try
		{
			new GameObject("language", typeof(Localisation)).SendMessage("Initialize");
			Assert.Equal("Ton camion attend", Play.Find<Text>("HomePanel/title").text);
		}
		finally
		{
			File.Delete(french);
			Environment.SetEnvironmentVariable("LANG", null);
			LanguageManager.Instance.ChangeLanguage("en");
		}
	}

	[Fact]
	public void EachBootCancelsTheEarlierNotificationsAndSchedulesNewOnes()
	{
		Play.Do();
		// The ids that the boot stored. A new manager must cancel both and store new ids. 1800 s
		// is 30 minutes and 86400 s is one day.
		int shortId = PlayerPrefs.GetInt("shortNotif"), longId = PlayerPrefs.GetInt("longNotif");
		string output = Play.Output(() => new GameObject("notifications", typeof(NotificationManager)).SendMessage("Initialize"));
		Assert.Contains("#" + shortId + " cancelled", output);
		Assert.Contains("#" + longId + " cancelled", output);
		Assert.Contains("#" + PlayerPrefs.GetInt("shortNotif") + " in 1800 s: Your truck is waiting / Nuts are still lying on the track / Come back and drive!", output);
		Assert.Contains("#" + PlayerPrefs.GetInt("longNotif") + " in 86400 s: Your truck is waiting", output);
	}

	[Fact]
	public void MusicLoopsStopsInALevelAndResumesOnTheScoreScreen()
	{
		// Music is on a looping "Game" object. It is expected to stop while level3 runs and to
		// play again on the score screen.
		AudioSource music = Play.Find<AudioSource>("Game");
		Assert.True(music.loop);
		Assert.Equal("music", music.clip.name);
		Play.Do("load level3", "wait 0.1");
		Assert.False(music.isPlaying);
		Play.Do("load score", "wait 0.1");
		Assert.True(music.isPlaying);
	}
}
