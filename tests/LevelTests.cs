using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void StarsAndJerrycanStartAfterTheBootAndTheScoreScreenSavesNuts()
	{
		Play.Do();
		BoolUserData.FindByName("level1Star0").SetValue(true);
		BoolUserData.RegisterData("level1Jerrycan", false);
		BoolUserData.FindByName("level1Jerrycan").SetValue(true);
		int nuts = IntUserData.FindByName("level1Nuts").GetValue();
		Play.Do("load level1", "wait 0.1", "hit Ecrou0", "load score", "wait 0.1");
		Assert.Equal(nuts + 1, IntUserData.FindByName("level1Nuts").GetValue());
		Play.Do("load level1", "wait 0.1");
		Assert.False(Play.Find("Star0").activeSelf);
		Assert.True(Play.Find("Star1").activeSelf);
		Assert.False(Play.Find("Jerrycan").activeSelf);
	}
}
