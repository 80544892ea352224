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
}
