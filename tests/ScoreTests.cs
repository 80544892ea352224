/*
 * Checks the score screen, the quit popup and the level transition. Each test sets the saved nuts,
 * stars and lock flags it relies on, because all tests share one game. Then it plays through a
 * level into the score screen and waits for the counting animations before reading fields and
 * saved data.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests
{
	[Fact]
	public void NutsCountIntoTheTotalAndReachingTheTargetUnlocksTheNextLevel()
	{
		Play.Do();
		// 258 nuts plus the two hit here gives 260, which the total field shows as the target in
		// the orange color tag.
		IntUserData.FindByName("level0Nuts").SetValue(258);
		BoolUserData.FindByName("level1Locked").SetValue(true);
		BoolUserData.FindByName("level0Star0").SetValue(true);
		BoolUserData.FindByName("level0Star1").SetValue(false);
		Play.Do("load level0", "wait 0.1", "hit Ecrou0", "hit Ecrou1", "hit Star1", "load score", "wait 0.1");
		// Right after loading, the total still shows the old 258 while the new nuts wait to be
		// counted in.
		Assert.Equal("258/<color=#ff8400ff>260</color>", Play.Find<Text>("ScorePanel/totalField").text);
		Assert.Equal(260, IntUserData.FindByName("level0Nuts").GetValue());
		Assert.True(BoolUserData.FindByName("level0Star1").GetValue());
		Assert.Equal(1, Play.Find<CanvasGroup>("ScorePanel/Star0").alpha);
		Assert.Equal(0, Play.Find<CanvasGroup>("ScorePanel/Star1").alpha);
		Assert.False(Play.Find("ScorePanel/Star2").activeSelf);
		Assert.False(Play.Find("ScorePanel/btnHome").activeSelf);
		// The home button is hidden and the admob loading object is up until the count ends and
		// the interstitial has been shown.
		Assert.True(Play.Find("admobLoading").activeSelf);
		string output = Play.Do("wait 4.5");
		// After 4.5 s the total has counted up to 260 and collected down to 0. Reaching the target
		// unlocks level1 and opens the popup with its thumbnail.
		Assert.Equal("260/<color=#ff8400ff>260</color>", Play.Find<Text>("ScorePanel/totalField").text);
		Assert.Equal("0", Play.Find<Text>("ScorePanel/collectedField").text);
		Assert.Equal(1, Play.Find<CanvasGroup>("ScorePanel/Star1").alpha);
		Assert.False(BoolUserData.FindByName("level1Locked").GetValue());
		Assert.Equal(1, Play.Find<CanvasGroup>("NewLevelUnlockedPopup").alpha);
		Assert.Equal("level1", Play.Find<Image>("NewLevelUnlockedPopup/popup/UnlockedLevelThumb").sprite.name);
		Assert.Contains("[ads] interstitial ca-app-pub-0000000000000000/0000000000 shown", output);
		Assert.True(Play.Find("ScorePanel/btnHome").activeSelf);
		Play.Do("click ScorePanel/btnHome", "wait 1");
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void NoUnlockBelowTheTargetOrWhenTheNextLevelIsAlreadyOpen()
	{
		Play.Do();
		// 338 + 1 = 339 is below 340, so level3 stays locked and there is no popup.
		IntUserData.FindByName("level2Nuts").SetValue(338);
		BoolUserData.FindByName("level3Locked").SetValue(true);
		Play.Do("load level2", "wait 0.1", "hit Ecrou0", "load score", "wait 3");
		Assert.True(BoolUserData.FindByName("level3Locked").GetValue());
		Assert.Equal(0, Play.Find<CanvasGroup>("NewLevelUnlockedPopup").alpha);
		// The next level is opened by hand. Replay and one more nut reach 340, but since there is
		// nothing left to unlock, no popup appears.
		BoolUserData.FindByName("level3Locked").SetValue(false);
		Play.Do("click ScorePanel/btnReplay", "wait 1");
		Assert.Equal("level2", Application.loadedLevelName);
		Play.Do("hit Ecrou0", "load score", "wait 3");
		Assert.Equal(340, IntUserData.FindByName("level2Nuts").GetValue());
		Assert.Equal(0, Play.Find<CanvasGroup>("NewLevelUnlockedPopup").alpha);
		Assert.True(Play.Find("ScorePanel/btnReplay").activeInHierarchy);
	}

	[Fact]
	public void NewLevelPopupPlayLoadsTheNextLevel()
	{
		// The popup's Play loads the level after the one just played, level2 → level3.
		Play.Do("load level2", "wait 0.1", "load score", "wait 0.1", "click NewLevelUnlockedPopup/popup/btnPlay", "wait 1");
		Assert.Equal("level3", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesWithTheQuitPopupAndYesQuitsOrLeavesTheLevel()
	{
		// Escape toggles the pause: timeScale 0 with the quit popup, then back to 1. No also
		// resumes.
		Play.Do("load home", "key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Play.Find<CanvasGroup>("QuitPopup").alpha);
		Play.Do("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Play.Find<CanvasGroup>("QuitPopup").alpha);
		Play.Do("key escape", "click QuitPopup/popup/btnNo");
		Assert.Equal(1, Time.timeScale);
		Play.Do("key escape");
		// On home, Yes quits, which Program.Do reports as false. In a level, Yes returns home
		// instead.
		Assert.False(Program.Do("click", "QuitPopup/popup/btnYes"));
		Play.Do("load level1", "key escape", "click QuitPopup/popup/btnYes", "wait 1");
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void TransitionPlaysThenItsEventLoadsTheLevel()
	{
		Play.Do("load home", "wait 0.1");
		Animator animator = Play.Find<Animator>("TransitionPanel");
		// The panel's image turns on and the "Transition" state starts. The level changes only at
		// the animation's event, after 0.45 s and by 0.55 s. After that comes "TransitionOut".
		TransitionPanel.LoadLevel("level3");
		Assert.True(Play.Find<Image>("TransitionPanel").enabled);
		Assert.Equal("Transition", animator.state);
		Play.Do("wait 0.45");
		Assert.Equal("home", Application.loadedLevelName);
		Play.Do("wait 0.1");
		Assert.Equal("level3", Application.loadedLevelName);
		Assert.Equal("TransitionOut", animator.state);
	}
}
