using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstRunShowsTheBonusAndGivesThreeNitro()
	{
		Game.Start("MainMenu");
		Assert.Contains(Host.Drawn, c => c.Text != null && c.Text.StartsWith("Congratulations!"));
		Assert.NotNull(Game.Drawn("OK"));
		Assert.Null(Game.Drawn("START GAME"));
		Assert.Equal(3, microTrans.nitro);
		Assert.Equal("3", Game.Pref("nitro"));
		Assert.Equal("1", Game.Pref("firstTime"));
	}
}
