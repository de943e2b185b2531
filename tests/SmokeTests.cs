using Xunit;

public class SmokeTests
{
	[Fact]
	public void PlayShowsLevel()
	{
		var host = new Host(null);
		host.Run("tap Play");
		host.Run("wait 2");
		Assert.Contains("Ammo: \"10/10\"", host.Run("look"));
	}
}
