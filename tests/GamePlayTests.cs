using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GamePlayTests {

	/// <summary>
	/// An animal counts as in play only while it is on layer 9.
	/// </summary>
	static List<NormalDuck> Live() { return Engine.All<NormalDuck>().FindAll(d => d.gameObject.layer == 9); }
	static int Trackers() { return Engine.All<GUIText>().FindAll(t => t.name == "Tracker").Count; }
	static bool Paused { get { return GamePlayScene.mInstance.isScenePaused; } }
	static int Stored(string key) { return PlayerPrefs.GetInt(key); }
	static int Bullets { get { return WeaponsManager.mInstance.mBulletsInGun; } }

	/// Shoots animals until that many shots have hit.
	static DuckBaseClass Hit(Play play, int shots) {
		DuckBaseClass deer = null;
		for (int t = 0; shots > 0 && t < 300; t++)
			if ((deer = play.Shoot()) != null) shots--; else play.Do("wait 0.5");
		return deer;
	}

	/// <summary>
	/// Five misses use up all five lives. The half-second wait lets the revive pop-up finish
	/// entering, since taps on a pop-up that is still entering are ignored.
	/// </summary>
	static Play Revive(int coins, params (string key, int value)[] stored) {
		Play play = Play.Hunt(coins, stored);
		play.Miss(5);
		play.Do("wait 0.5");
		return play;
	}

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

	[Fact]
	public void ALevelSendsItsAnimalsFromThePoolOnFreeRowsAcrossAtItsSpeed() {
		Play play = Play.Hunt();
		Assert.Single(Live());
		Assert.Equal(5, DucksManager.mInstance.mArrNormalDucksPool.Count);
		play.Do("wait 1.5");
		List<NormalDuck> two = Live();
		Assert.Equal(2, two.Count);
		Assert.Equal(4, DucksManager.mInstance.mArrNormalDucksPool.Count);
		Assert.NotEqual(two[0].transform.position.y, two[1].transform.position.y);
		Assert.Equal(2, Trackers());
		float[] x = { two[0].transform.position.x, two[1].transform.position.x };
		play.Do("wait 1");
		for (int i = 0; i < 2; i++) {
			Assert.Contains(two[i].transform.position.y, new[] { -3f, -1f, 1f });
			Assert.True(System.Math.Abs(x[i]) > 7f);
			Assert.Equal(x[i] - System.Math.Sign(x[i]) * 2f, two[i].transform.position.x, 1);
		}
		play.Do("wait 20");
		Assert.Equal(2, Live().Count);
	}

	[Fact]
	public void TheFirstTimedSpawnWaitsTheLevelsDelay() {
		Play play = Play.Hunt();
		play.Do("wait 1.2");
		Assert.Single(Live());
		play.Do("wait 0.2");
		Assert.Equal(2, Live().Count);
	}

	[Fact]
	public void ShotsUseBulletsMissesCostLivesAndAnEmptyGunReloads() {
		Play play = Play.Hunt(0, ("NoOfMagazine_1", 1));
		play.Miss(4);
		Assert.Equal("1", play.Text("Lives"));
		Assert.Equal(6, Bullets);
		Assert.False(Paused);
		Hit(play, 6);
		Assert.Equal("3", play.Text("Kills"));
		Assert.Equal("30", play.Text("Coins"));
		Assert.Equal(10, Bullets);
		Assert.Equal("0", play.Text("Magazines"));
		Assert.Equal(0, Stored("NoOfMagazine_1"));
	}

	[Fact]
	public void AtTheKillLimitTheNextLevelLoadsOnceAllSixAreBack() {
		Play play = Play.Hunt(0, ("NoOfMagazine_1", 1));
		Hit(play, 10);
		Assert.Equal("5", play.Text("Kills"));
		Assert.Equal(1, GamePlayScene.mInstance.mLevelNumber);
		play.Do("wait 15");
		Assert.Equal(2, GamePlayScene.mInstance.mLevelNumber);
		LevelManager level = LevelManager._instances;
		Assert.Equal((2.5f, 2, 15, 8), (level._CurrentTargetSpeed, level._CurrentNoOfDuck, level._CurrentDuckCost, level._currentLevelUpLimit));
		Transform deer = Live()[0].transform;
		float x = deer.position.x;
		play.Do("wait 1");
		Assert.Equal(2.5f, System.Math.Abs(deer.position.x - x), 1);
		play.Do("wait 2");
		Assert.Equal(2, Live().Count);
		Hit(play, 2);
		Assert.Equal("65", play.Text("Coins"));
	}

	[Fact]
	public void PauseStopsAnimalsSpawningAndPanningUntilResumed() {
		Play play = Play.Hunt();
		play.Do("tap PauseButton", "wait 0.5");
		Assert.True(play.Shown("ResumeButton"));
		Transform deer = Live()[0].transform;
		float x = deer.position.x;
		play.Do("tilt 1", "wait 3");
		Assert.Equal(x, deer.position.x);
		Assert.Single(Live());
		Assert.Equal(0f, Camera.main.transform.position.x);
		play.Do("tilt 0", "tap ResumeButton", "wait 0.5");
		Assert.False(play.Shown("ResumeButton"));
		Assert.NotEqual(x, deer.position.x);
		play.Do("wait 1.5");
		Assert.Equal(2, Live().Count);
	}

	[Fact]
	public void BackPausesAndResumesAndTheTrackersShowAgain() {
		Play play = Play.Hunt();
		Assert.Equal("<", play.Text("Tracker"));
		play.Do("back", "wait 0.5");
		Assert.True(play.Shown("ResumeButton"));
		Assert.Null(play.Text("Tracker"));
		play.Do("back", "wait 0.5");
		Assert.False(Paused);
		Assert.Equal("<", play.Text("Tracker"));
	}

	[Fact]
	public void PauseRestartStartsAgainAndMenuLeavesForTheMainMenu() {
		Play play = Play.Hunt();
		play.Miss(1);
		GamePlayScene first = GamePlayScene.mInstance;
		play.Do("tap PauseButton", "wait 0.5", "tap RestartButton", "wait 0.5");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotSame(first, GamePlayScene.mInstance);
		Assert.Equal("5", play.Text("Lives"));
		Assert.False(Paused);
		play.Do("tap PauseButton", "wait 0.5", "tap MenuButton", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(play.Shown("3_1_gun_image"));
	}

	[Fact]
	public void MissesReachingTheLimitOfferARevivePaidInCoins() {
		Play play = Play.Hunt(150);
		play.Miss(4);
		Assert.False(Paused);
		play.Miss(1);
		Assert.True(Paused);
		Assert.Equal("10", play.Text("Timer"));
		play.Do("wait 1");
		Assert.Equal("9", play.Text("Timer"));
		Assert.Equal("Continue For 100", play.Text("ReviveAmount"));
		play.Do("tap YesBtn", "wait 0.5");
		Assert.Equal("50", play.Text("Coins"));
		Assert.Equal("5", play.Text("Lives"));
		Assert.False(play.Shown("YesBtn"));
		Assert.False(Paused);
	}

	[Fact]
	public void RevivePricesDoubleFrom100Until1600() {
		Play play = Play.Hunt(10000);
		int coins = 10000;
		foreach (int price in new[] { 100, 200, 400, 800, 1600, 1600 }) {
			play.Miss(5);
			play.Do("wait 0.5");
			Assert.Equal("Continue For " + price, play.Text("ReviveAmount"));
			play.Do("tap YesBtn", "wait 0.5");
			coins -= price;
			Assert.Equal(coins, Stored("TotalCoins"));
			Assert.False(Paused);
		}
	}

	[Fact]
	public void TooFewCoinsForAReviveLeadToTheCoinShopWhichReturnsToTheRevive() {
		Play play = Revive(50);
		Assert.False(play.Shown("LowBalanceYesBtn"));
		play.Do("tap YesBtn");
		Assert.Equal("50", play.Text("Coins"));
		Assert.Equal("0", play.Text("Lives"));
		Assert.True(Paused);
		Assert.False(play.Enabled("YesBtn"));
		play.Do("tap LowBalanceYesBtn", "wait 0.5");
		Assert.True(play.Shown("BuyCoinBtn1"));
		Assert.False(play.Shown("YesBtn"));
		play.Do("tap CloseBuyCoinPupUp", "wait 0.5");
		Assert.True(play.Enabled("YesBtn"));
		Assert.True(Paused);
		play.Do("tap NoBtn", "wait 0.5");
		Assert.Single(Engine.All<GameOverItemsManager>());
	}

	[Fact]
	public void VideoAdReviveIsFreeAndHiddenInPremium() {
		Play play = Revive(0);
		play.Do("tap VideoAd", "wait 0.5");
		Assert.False(Paused);
		Assert.Equal("5", play.Text("Lives"));
		Assert.Equal(10, Bullets);
		Assert.Equal("0", play.Text("Coins"));
		play = new Play(eEXTERNAL_Build_Type.Premium);
		play.Do("wait 0.5", "tap 3_1_gun_image", "wait 1");
		play.Miss(5);
		play.Do("wait 0.5");
		Assert.True(play.Shown("YesBtn"));
		Assert.False(play.Shown("VideoAd"));
	}

	[Fact]
	public void GameOverShowsKillsAndBestSendsTheScoreAndRestarts() {
		Play play = Play.Hunt();
		Hit(play, 2);
		play.Miss(5);
		play.Do("wait 0.5", "tap NoBtn", "wait 0.5");
		GameOverItemsManager over = Engine.All<GameOverItemsManager>()[0];
		Assert.Equal("1", over.mDucksKilledText.text);
		Assert.Equal("1", over.mBestKillText.text);
		Assert.Equal(1, Stored("WeaponBestKill0"));
		Assert.Equal(new[] { "1" }, PhoneNativeSide.Scores);
		Assert.Contains("native: Show_FullScreen_Ads 3", play.Output);
		Assert.Contains("native: RateApplication", play.Output);
		play.Do("tap RestartButton", "wait 0.5");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal("0", play.Text("Kills"));
		Assert.False(Paused);
	}

	[Fact]
	public void GameOverAfterTheCountStoresTheRatingAnswerAndBackGoesToTheMenu() {
		Play play = Revive(0, ("RateItCount", 3), ("WeaponBestKill0", 4));
		play.Do("wait 11");
		GameOverItemsManager over = Engine.All<GameOverItemsManager>()[0];
		Assert.Equal("4", over.mBestKillText.text);
		Assert.Equal(4, Stored("WeaponBestKill0"));
		Assert.Equal(0, PlayerPrefs.GetInt("RateItCount", -1));
		play.Do("back", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BackInTheReviveOpensOneGameOverAndTheGameStaysPaused() {
		Play play = Revive(0);
		play.Do("back");
		Assert.Single(Engine.All<GameOverItemsManager>());
		play.Do("wait 0.5");
		Assert.Single(Engine.All<GameOverItemsManager>());
		Assert.Single(PhoneNativeSide.Scores);
		Assert.True(Paused);
	}

	[Fact]
	public void MagazinePacksGiveTheirCountForTheirPrice() {
		Play play = Play.Hunt(3400);
		play.Do("tap AddMagazineButton", "wait 0.5");
		Assert.True(Paused);
		int coins = 3400, magazines = 0;
		foreach ((int pack, int count, int price) in new[] { (1, 1, 400), (2, 2, 500), (3, 5, 1000), (4, 10, 1500) }) {
			play.Do("tap BuyMagazineBtn" + pack);
			coins -= price;
			magazines += count;
			Assert.Equal(coins.ToString(), play.Text("Coins"));
			Assert.Equal(magazines.ToString(), play.Text("SelectedGunMagazines"));
			Assert.Equal(magazines, Stored("NoOfMagazine_1"));
		}
	}

	[Fact]
	public void MagazineShopLowBalanceGoesToTheCoinShopAndClosingReloads() {
		Play play = Play.Hunt();
		play.Miss(2);
		play.Do("tap AddMagazineButton", "wait 0.5");
		Assert.False(play.Shown("YesBtn"));
		play.Do("tap BuyMagazineBtn3");
		Assert.Equal("0", play.Text("SelectedGunMagazines"));
		Assert.False(play.Enabled("BuyMagazineBtn1"));
		play.Do("tap YesBtn", "wait 0.5");
		PhoneNativeSide.PurchaseAnswer = "true";
		play.Do("tap BuyCoinBtn1", "tap CloseBuyCoinPupUp", "wait 0.5");
		Assert.True(play.Shown("MagazinePopUPClose"));
		Assert.True(Paused);
		play.Do("tap BuyMagazineBtn1");
		Assert.Equal("600", play.Text("Coins"));
		Assert.Equal(8, Bullets);
		play.Do("tap MagazinePopUPClose", "wait 0.5");
		Assert.Equal(10, Bullets);
		Assert.Equal("0", play.Text("Magazines"));
		Assert.False(Paused);
	}

	[Fact]
	public void OneLowBalanceCloseTakesOneMagazine() {
		// With 3 magazines stored, one close of the low-balance pop-up leaves 2.
		Play play = Play.Hunt(0, ("NoOfMagazine_1", 3));
		play.Do("tap AddMagazineButton", "wait 0.5", "tap BuyMagazineBtn1", "tap LowBalancePopUpClose", "wait 0.5");
		Assert.Equal(2, Stored("NoOfMagazine_1"));
		Assert.False(Paused);
	}

	[Fact]
	public void AnEmptyGunWithNoMagazinesWaitsUntilOneIsBought() {
		Play play = Play.Hunt(400);
		play.Miss(4);
		Hit(play, 6);
		Assert.Equal(0, Bullets);
		Assert.Equal(2, Hit(play, 1).LiveBar);
		play.Miss(1);
		Assert.False(Paused);
		play.Do("tap AddMagazineButton", "wait 0.5", "tap MagazinePopUPClose", "wait 0.5");
		Assert.Equal(0, Bullets);
		play.Do("tap AddMagazineButton", "wait 0.5", "tap BuyMagazineBtn1", "tap MagazinePopUPClose", "wait 0.5");
		Assert.Equal(10, Bullets);
		Assert.Equal(0, Stored("NoOfMagazine_1"));
	}

	[Fact]
	public void TapsOnAPopUpStillEnteringAreIgnored() {
		Play play = Play.Hunt();
		play.Do("tap PauseButton", "tap ResumeButton", "wait 0.5");
		Assert.True(play.Shown("ResumeButton"));
		Assert.True(Paused);
		play.Do("tap ResumeButton", "wait 0.5");
		play.Miss(5);
		play.Do("wait 0.5", "tap NoBtn", "tap MenuButton", "wait 0.5");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.True(play.Shown("RestartButton"));
	}

	[Fact]
	public void CoinShopAddsOnlyPaidPacksAndResumes() {
		Play play = Play.Hunt();
		play.Do("tap AddCoinButton", "wait 0.5", "tap BuyCoinBtn2");
		Assert.Contains("native: InAppConsumable 2", play.Output);
		Assert.Equal("0", play.Text("Coins"));
		PhoneNativeSide.PurchaseAnswer = "true";
		play.Do("tap BuyCoinBtn3");
		Assert.Equal("5000", play.Text("Coins"));
		play.Do("tap CloseBuyCoinPupUp", "wait 0.5");
		Assert.False(Paused);
		Assert.True(play.Shown("AddCoinButton"));
		play.Do("tap AddCoinButton", "wait 0.5", "back", "wait 0.5");
		Assert.False(Paused);
		Assert.False(play.Shown("BuyCoinBtn1"));
	}

	[Fact]
	public void TiltOrStickPansTheCameraByTheSensitivityWithinItsRange() {
		Play play = Play.Hunt();
		play.Do("tilt 1", "wait 0.5");
		// 16 × 0.4 × 10 / 30 ≈ 2.133 after half a second of full tilt at the default 0.4; two more
		// seconds stop at the edge, x = 5.
		Assert.Equal(16 * 0.4f * 10f / 30f, Camera.main.transform.position.x, 3);
		play.Do("wait 2");
		Assert.Equal(5f, Camera.main.transform.position.x);
		play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("SniperCtr", 1));
		PlayerPrefs.SetFloat("AccelerationBar", 0.1f);
		play.Do("wait 0.5", "tap 3_1_gun_image", "wait 1", "tilt 1", "stick -1", "wait 1");
		// With the stick at -1 and the sensitivity at 0.1, one second gives -31 × 0.1 × 10 / 30 ≈
		// -1.033, so the stick sets the way here and the tilt does not.
		Assert.Equal(-31 * 0.1f * 10f / 30f, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void CubeMovesAlongItsWaveOnItsAxis() {
		foreach (_Axis axis in new[] { _Axis.x, _Axis.y }) {
			Scenes.CubeWave = _WaveName.sin;
			Scenes.CubeAxis = axis;
			Play play = new Play(eEXTERNAL_Build_Type.Free, "Cube");
			play.Do("wait 0.5");
			Transform cube = Engine.All<Cube>()[0].transform;
			Vector3 p = cube.position;
			// A zero-length frame still steps the cube 0.1 along its axis, while the other
			// coordinate stays the sine of the first.
			play.Do("wait 0");
			Vector3 q = cube.position;
			float angle = axis == _Axis.x ? p.x : p.y;
			Assert.Equal(angle + 0.1f, axis == _Axis.x ? q.x : q.y, 4);
			Assert.Equal(Mathf.Sin(angle), axis == _Axis.x ? p.y : p.x, 4);
		}
		// CubeAxis is static, so it goes back to x for every Cube scene that runs after this.
		Scenes.CubeAxis = _Axis.x;
	}

	[Fact]
	public void NeverMoreThanThreeAnimalsOnFreeRowsFromBothSidesAndSixInThePool() {
		// Through levels 1 to 3 in play and pool always add up to six, no two animals share a row,
		// at most three are out at once, and the facings show both sides.
		Play play = Play.Hunt(0, ("NoOfMagazine_1", 3));
		int most = 0;
		HashSet<int> sides = new HashSet<int>(); // facing: which side each came from
		for (int i = 0; i < 200 && GamePlayScene.mInstance.mLevelNumber < 4; i++) {
			List<NormalDuck> live = Live();
			live.ForEach(d => sides.Add((int)d.transform.rotation.eulerAngles.y));
			Assert.Equal(6, live.Count + DucksManager.mInstance.mArrNormalDucksPool.Count);
			Assert.Equal(live.Count, new HashSet<float>(live.ConvertAll(d => d.transform.position.y)).Count);
			most = System.Math.Max(most, live.Count);
			Hit(play, 1);
			play.Do("wait 0.3");
		}
		Assert.Equal(3, most);
		Assert.Equal(2, sides.Count);
	}
}
