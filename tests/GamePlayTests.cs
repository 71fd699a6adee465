using UnityEngine;
using Xunit;

public class GamePlayTests {

	[Fact]
	public void KillingHitPaysTheLevelsCoinsOnce() {
		Play play = Play.Hunt();
		play.Do("wait 5");
		DuckBaseClass deer = play.Shoot();
		Assert.Equal("0", play.Text("Coins"));
		play.Shoot();
		Assert.Equal("10", play.Text("Coins"));
		Assert.Equal("1", play.Text("Kills"));
		Assert.True(deer.Die);
		Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
	}
}
