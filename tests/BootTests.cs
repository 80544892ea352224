using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
	[Fact]
	public void InitializerLoadsHomeOnceAllFiveComponentsHaveAnswered()
	{
		Application.RegisterScene("boot", () => new GameObject("Initializer", typeof(Initializer), typeof(Localisation), typeof(NotificationManager), typeof(SoundManager), typeof(ElvevoAdsMediator), typeof(InAppPurchase)));
		Application.RegisterScene("home", () => new GameObject("HomePanel"));
		Application.LoadLevel("boot");
		Application.Run(1);
		Assert.Equal("boot", Application.loadedLevelName);
		Application.Run(1.5f);
		Assert.Equal("home", Application.loadedLevelName);
	}
}
