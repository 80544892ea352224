/*
 * Tests the ad mediation and the ad displayers through the lines the game prints. Mediate writes a
 * weight list into the file that Play's local config server serves, then has a new mediator
 * download it. The tests then count the network lines that each show or cache call prints.
 * AdmobDisplayer tests build the component on an inactive object so that its fields are set before
 * it starts. Each Play.Output call captures only what runs inside it, so each count covers just
 * that block.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// The line printed when an interstitial is requested from the admob unit that the mediator
	/// uses. The tests count it against the chartboost cache line.
	/// </summary>
	const string admobRequest = "[ads] interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX requested";

	/// <summary>
	/// The list goes into the served file before the mediator is created, so its download gets this
	/// list. Run(1) gives the download a second of frames. The returned text includes the first
	/// cache the mediator makes.
	/// </summary>
	static string Mediate(string list)
	{
		File.WriteAllText(Play.mediatorFile, list);
		return Play.Output(() => {
			new GameObject("mediator", typeof(ElvevoAdsMediator)).SendMessage("Initialize");
			Application.Run(1);
		});
	}

	/// <summary>
	/// Regex.Escape makes the brackets and slashes in the line match literally. Matches counts
	/// occurrences that do not overlap.
	/// </summary>
	static int Count(string output, string line) { return Regex.Matches(output, Regex.Escape(line)).Count; }

	[Fact]
	public void HomeShowsTheInterstitialOfTheNetworkPickedFromTheDownloadedList()
	{
		// Weights 3 and 1. The test only checks that some interstitial is shown once home is up.
		Mediate("admob=3;chartboost=1");
		Assert.Contains(" shown", Play.Do("load home", "wait 0.1"));
	}

	[Fact]
	public void BadEntriesAreSkippedAndNetworksArePickedByWeight()
	{
		// "x" has no '=', "abc" is not a number, and 0 and -2 are not positive, so only
		// chartboost=2147483647 and admob=1 count. The test expects 21 chartboost caches and no
		// "[ads]" line: one cache during Mediate plus one for each of the 20 calls.
		string output = Mediate("x;admob=abc;admob=0;admob=-2;chartboost=2147483647;admob=1");
		output += Play.Output(() => { for (int i = 0; i < 20; i++) ElvevoAdsMediator.showInterstitial(); });
		Assert.Equal(21, Count(output, "[chartboost] cached interstitial"));
		Assert.DoesNotContain("[ads]", output);
		Mediate("admob=3;chartboost=1");
		// With 3:1 weights, 400 calls should give about 300 admob requests, so the accepted range
		// is 250–350. The sum check proves that every call picks exactly one network.
		output = Play.Output(() => { for (int i = 0; i < 400; i++) ElvevoAdsMediator.showInterstitial(); });
		Assert.InRange(Count(output, admobRequest), 250, 350);
		Assert.Equal(400, Count(output, admobRequest) + Count(output, "[chartboost] cached interstitial"));
	}

	[Fact]
	public void ModuloSkipsCallsAndEverySecondMissCachesAgain()
	{
		Mediate("admob=1");
		// With modulo 2, exactly one of two calls reports a cached ad.
		Assert.Single(new[] { ElvevoAdsMediator.hasCachedInterstitial(2), ElvevoAdsMediator.hasCachedInterstitial(2) }, ready => ready);
		ElvevoAdsMediator.showInterstitial();
		string output = Play.Output(() => {
			for (int i = 0; i < 4; i++)
				Assert.False(ElvevoAdsMediator.hasCachedInterstitial(1));
		});
		// Four misses after the show lead to two new requests, one for every second miss.
		Assert.Equal(2, Count(output, admobRequest));
	}

	/// <summary>
	/// The object stays inactive while the fields are assigned. SetActive(true) then starts the
	/// component with these values already in place.
	/// </summary>
	static AdmobDisplayer Displayer(string unitId, int requestCountToStart, bool autoDisplay, float timeout)
	{
		GameObject go = new GameObject("admob " + unitId);
		go.SetActive(false);
		AdmobDisplayer ad = go.AddComponent<AdmobDisplayer>();
		ad.androidID = unitId;
		ad.requestCountToStart = requestCountToStart;
		ad.autoDisplay = autoDisplay;
		ad.timeout = timeout;
		ad.visibleWhenLoading = new[] { new GameObject("loading " + unitId) };
		go.SetActive(true);
		return ad;
	}

	[Fact]
	public void AdmobDisplayerLoadsFromTheCountedRequestAndShowsWhenDisplayed()
	{
		// The first displayer with requestCountToStart 1 prints nothing, even when DisplayAd is
		// called. A second one built the same way requests its ad, so the count carries over
		// between instances.
		string output = Play.Output(() => Displayer("counted", 1, false, 3).DisplayAd());
		Assert.Equal("", output);
		AdmobDisplayer ad = null;
		output = Play.Output(() => ad = Displayer("counted", 1, false, 3));
		Assert.Contains("[ads] interstitial counted requested", output);
		Assert.True(ad.visibleWhenLoading[0].activeSelf);
		output = Play.Output(() => {
			// One second of frames lets the load finish. Displaying then shows the ad, hides the
			// loading object and requests the next ad.
			Application.Run(1);
			ad.DisplayAd();
		});
		Assert.Contains("[ads] interstitial counted shown", output);
		Assert.False(ad.visibleWhenLoading[0].activeSelf);
		Assert.Contains("[ads] interstitial counted requested", output);
	}

	[Fact]
	public void AdmobDisplayerDropsAnAdNotLoadedBeforeItsTimeout()
	{
		AdmobDisplayer ad = null;
		string output = Play.Output(() => {
			// The timeout is 0.2 s, and a count of 0 requests the ad at once. By 0.3 s the ad has
			// been dropped: loading is hidden and a second request is printed. Autodisplay then
			// shows nothing, even during a further second.
			ad = Displayer("slow", 0, true, 0.2f);
			Application.Run(0.3f);
		});
		Assert.False(ad.visibleWhenLoading[0].activeSelf);
		Assert.Equal(2, Count(output, "[ads] interstitial slow requested"));
		Assert.DoesNotContain("shown", output + Play.Output(() => Application.Run(1)));
	}

	[Fact]
	public void MoreAppsIsCachedShownOnClickAndItsPictoPulses()
	{
		// Within 0.4 s of loading home, more apps is cached. The picto is at scale about 1.2 then,
		// and back to about 1 after another 0.4 s. Both checks are compared to one decimal.
		Assert.Contains("[chartboost] cached more apps", Play.Do("load home", "wait 0.4"));
		Transform picto = Play.Find("MoreAppsButton/picto").transform;
		Assert.Equal(1.2, picto.localScale.x, 1);
		Play.Do("wait 0.4");
		Assert.Equal(1, picto.localScale.x, 1);
		Assert.Contains("[chartboost] shown more apps", Play.Do("click MoreAppsButton"));
	}
}
