using UnityEngine;
using Xunit;

public class MainMenuTests {

	static MainMenuItemsManager Menu { get { return MainMenuItemsManager.Instance; } }
	/// <summary>
	/// A lock counts as shown only while its texture is on screen.
	/// </summary>
	static bool LockShown(int i) { return Host.OnScreen<GUITexture>("Lock" + i) != null; }

	[Fact]
	public void MenuOpensWithTheStoredState() {
		// Gun_3Enabled unlocks only the second gun, so Lock1 and Lock3 stay. A locked gun's best
		// kill shows NA even when stored, as WeaponBestKill1 = 8 does. SniperCtr 0 leaves
		// AccelarationBtn disabled, and the slider opens at 0.4.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 1234), ("NoOfMagazine_1", 3), ("NoOfMagazine_2", 4),
			("NoOfMagazine_3", 5), ("NoOfMagazine_4", 6), ("Gun_3Enabled", 1), ("WeaponBestKill0", 7), ("WeaponBestKill1", 8),
			("WeaponBestKill2", 9), ("IsSoundEnable", 1), ("IsMusicEnable", 1), ("SniperCtr", 0));
		play.Do("wait 0.5");
		Assert.Equal("1234", play.Text("Coins"));
		Assert.Equal(new[] { "3", "4", "5", "6" }, new[] { play.Text("Magazines1"), play.Text("Magazines2"), play.Text("Magazines3"), play.Text("Magazines4") });
		Assert.Equal(new[] { "7", "NA", "9", "NA" }, new[] { play.Text("BestKill1"), play.Text("BestKill2"), play.Text("BestKill3"), play.Text("BestKill4") });
		Assert.True(LockShown(1));
		Assert.False(LockShown(2));
		Assert.True(LockShown(3));
		Assert.False(play.Enabled("AccelarationBtn"));
		Assert.True(play.Enabled("joisticBtn"));
		Assert.True(play.Enabled("SFXButtonOn"));
		Assert.False(play.Enabled("SFXButtonOff"));
		Assert.True(play.Shown("MusicsButtonOn"));
		Assert.False(play.Shown("MusicsButtonOff"));
		Assert.Equal(0.4f, Menu.SettingScale.transform.position.x);
		Assert.Contains("music MenuTune playing", play.Output);
	}

	[Fact]
	public void TouchingAnUnlockedGunStartsTheHuntWithIt() {
		// Touching 4_1 stores 2 as WeaponToLoad, and the hunt then runs gun 3.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("Gun_3Enabled", 1));
		play.Do("wait 0.5", "tap 4_1_gun_image");
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponToLoad"));
		play.Do("wait 1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(3, WeaponsManager.mInstance.GunNoInWeaponsManager);
	}

	[Fact]
	public void BuyingALockedGunUnlocksItOrAsksForCoins() {
		// 500 coins buy the 500 Mauser, leaving 0 and turning its best kill from NA to 0, but not
		// the 2000 Modern Rifle. Cancel and back both close the gun pop-up unbought.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 500));
		play.Do("wait 0.5", "tap 4_2_gun_image", "wait 0.5");
		Assert.Equal("Modern Rifle", play.Text("GunName"));
		Assert.Equal("Buy Gun 2000 Coins Only/-", play.Text("GunPrice"));
		play.Do("tap CancelButton", "wait 0.5");
		Assert.False(play.Shown("BuyButton"));
		play.Do("tap 4_2_gun_image", "wait 0.5", "back", "wait 0.5");
		Assert.False(play.Shown("BuyButton"));
		play.Do("tap 4_2_gun_image", "wait 0.5", "tap BuyButton", "wait 0.5");
		Assert.True(play.Shown("Yes"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gun_4Enabled"));
		play.Do("tap No", "wait 0.5", "tap 3_2_gun_image", "wait 0.5");
		Assert.Equal("Mauser Rifle", play.Text("GunName"));
		Assert.Equal("Buy Gun 500 Coins Only/-", play.Text("GunPrice"));
		play.Do("tap BuyButton", "wait 0.5");
		Assert.False(play.Shown("BuyButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gun_2Enabled"));
		Assert.Equal("0", play.Text("Coins"));
		Assert.Equal("0", play.Text("BestKill2"));
		play.Do("tap 3_2_gun_image", "wait 1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(2, WeaponsManager.mInstance.GunNoInWeaponsManager);
	}

	[Fact]
	public void MagazinePacksAddMagazinesForTheirPrice() {
		// The packs cost 400 + 500 + 1000 + 1500 = 3400 of 3500, leaving 100, for 1 + 2 + 5 + 10 =
		// 18 magazines. The next 400 pack is then too dear: No closes the prompt and Yes opens the
		// coin shop.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 3500), ("Gun_3Enabled", 1));
		play.Do("wait 0.5");
		int[] adds = { 1, 2, 5, 10 }, prices = { 400, 500, 1000, 1500 };
		int magazines = 0, coins = 3500;
		for (int pack = 1; pack <= 4; pack++) {
			play.Do("tap 4_1_gun_Magazine_Addimage", "wait 0.5", "tap BuyMagazineBtn" + pack);
			magazines += adds[pack - 1];
			coins -= prices[pack - 1];
			Assert.Equal(magazines.ToString(), play.Text("SelectedGunMagazines"));
			Assert.Equal(magazines.ToString(), play.Text("Magazines3"));
			Assert.Equal(coins.ToString(), play.Text("Coins"));
			Assert.False(play.Enabled("BuyMagazineBtn2"));
			play.Do("back", "wait 0.5");
			Assert.False(play.Shown("SelectedGunMagazines"));
		}
		Assert.Equal(18, PlayerPrefs.GetInt("NoOfMagazine_3"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		play.Do("tap 3_1_gun_Magazine_Addimage", "wait 0.5", "tap BuyMagazineBtn1", "wait 0.5");
		Assert.True(play.Shown("Yes"));
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfMagazine_1"));
		play.Do("tap No", "wait 0.5");
		Assert.False(play.Shown("Yes"));
		Assert.False(play.Shown("SelectedGunMagazines"));
		play.Do("tap 3_1_gun_Magazine_Addimage", "wait 0.5", "tap BuyMagazineBtn1", "wait 0.5", "tap Yes", "wait 0.5");
		Assert.False(play.Shown("Yes"));
		Assert.False(play.Shown("SelectedGunMagazines"));
		Assert.True(play.Enabled("BuyCoinBtn1"));
	}

	[Fact]
	public void CoinPacksAddTheirCoinsOnlyWhenPaid() {
		// An unpaid pack adds nothing. Paid, the packs add 1000, 3000, 5000 and 10000, so 5
		// becomes 19005.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 5));
		play.Do("wait 0.5", "tap 1_1_Coins_AddButton", "wait 0.5", "tap BuyCoinBtn1");
		Assert.Contains("native: InAppConsumable 1", play.Output);
		Assert.Equal("5", play.Text("Coins"));
		play.Do("tap CloseBuyCoinPupUp", "wait 0.5");
		PhoneNativeSide.PurchaseAnswer = "true";
		int[] packs = { 1000, 3000, 5000, 10000 };
		int coins = 5;
		for (int pack = 1; pack <= 4; pack++) {
			play.Do("tap 1_1_Coins_AddButton", "wait 0.5", "tap BuyCoinBtn" + pack);
			coins += packs[pack - 1];
			Assert.Contains("native: InAppConsumable " + pack, play.Output);
			Assert.Equal(coins.ToString(), play.Text("Coins"));
			play.Do("tap CloseBuyCoinPupUp", "wait 0.5");
			Assert.False(play.Shown("BuyCoinBtn4"));
		}
		Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoins"));
		Assert.True(play.Enabled("3_1_gun_image"));
	}

	[Fact]
	public void RemovingAdsIsANonConsumablePurchase() {
		// Until it is paid the button stays "Remove Ads"; once paid it is stored, emptied of text
		// and disabled.
		Play play = new Play();
		play.Do("wait 0.5", "tap 5_2_RemoveAds_Button");
		Assert.Contains("native: InAppNonConsumable 1", play.Output);
		Assert.Equal("Remove Ads", play.Text("5_2_RemoveAds_Button"));
		Assert.True(play.Enabled("5_2_RemoveAds_Button"));
		PhoneNativeSide.PurchaseAnswer = "true";
		play.Do("tap 5_2_RemoveAds_Button");
		Assert.Equal(1, PlayerPrefs.GetInt("IsAddsRemoved"));
		Assert.False(play.Enabled("5_2_RemoveAds_Button"));
		Assert.Equal("", play.Text("5_2_RemoveAds_Button"));
	}

	[Fact]
	public void SoundEffectsTurnOnAndOff() {
		// The click sound follows the flag as it was before the tap: turning effects on is silent,
		// and turning them off still clicks.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("IsSoundEnable", 0));
		play.Do("wait 0.5", "tap SFXButtonOff");
		Assert.Equal(1, PlayerPrefs.GetInt("IsSoundEnable"));
		Assert.DoesNotContain("sound Button", play.Output);
		Assert.True(play.Shown("SFXButtonOn"));
		Assert.False(play.Shown("SFXButtonOff"));
		play.Do("tap SFXButtonOn");
		Assert.Contains("sound Button", play.Output);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundEnable"));
		Assert.True(play.Enabled("SFXButtonOff"));
		Assert.False(play.Shown("SFXButtonOn"));
	}

	[Fact]
	public void MusicTurnsOffAndOn() {
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("IsMusicEnable", 1));
		play.Do("wait 0.5", "tap MusicsButtonOn");
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicEnable"));
		Assert.EndsWith("music MenuTune stopped", play.Output.Trim());
		Assert.True(play.Enabled("MusicsButtonOff"));
		Assert.False(play.Shown("MusicsButtonOn"));
		play.Do("tap MusicsButtonOff");
		Assert.Equal(1, PlayerPrefs.GetInt("IsMusicEnable"));
		Assert.EndsWith("music MenuTune playing", play.Output.Trim());
		Assert.True(play.Enabled("MusicsButtonOn"));
		Assert.False(play.Shown("MusicsButtonOff"));
	}

	[Fact]
	public void ControlModeButtonsSwapTheMode() {
		// Each tap adds one to SniperCtr, 4 to 5 to 6. An odd count disables joisticBtn and gives
		// the images 0 and 2; an even one disables AccelarationBtn and gives 2 and 1.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("SniperCtr", 4));
		play.Do("wait 0.5", "tap joisticBtn");
		Assert.Equal(5, PlayerPrefs.GetInt("SniperCtr"));
		Assert.True(play.Enabled("AccelarationBtn"));
		Assert.False(play.Enabled("joisticBtn"));
		Assert.Same(Menu._ControlLvlImg[0], Menu._AccelartionImg.texture);
		Assert.Same(Menu._ControlLvlImg[2], Menu._JoisticImg.texture);
		play.Do("tap AccelarationBtn");
		Assert.Equal(6, PlayerPrefs.GetInt("SniperCtr"));
		Assert.False(play.Enabled("AccelarationBtn"));
		Assert.True(play.Enabled("joisticBtn"));
		Assert.Same(Menu._ControlLvlImg[2], Menu._AccelartionImg.texture);
		Assert.Same(Menu._ControlLvlImg[1], Menu._JoisticImg.texture);
	}

	[Fact]
	public void SensitivitySliderFollowsTheFingerWithinLimitsAndIsStoredOnClose() {
		Play play = new Play();
		// The bar follows a hold only at height 0.25, not 0.35, and stays between 0.3 and 0.8.
		// Release keeps the stored 0.4; only CloseSettingPopUp stores the new 0.55. A hold after
		// the pop-up closes moves nothing, and back saves nothing.
		play.Do("wait 0.5", "tap 5_1_Setting_Button", "wait 0.5", "hold 0.6 0.25", "wait 0.1");
		Assert.Equal(0.6f, Menu.SettingScale.transform.position.x, 3);
		play.Do("hold 0.7 0.35", "wait 0.1");
		Assert.Equal(0.6f, Menu.SettingScale.transform.position.x, 3);
		play.Do("hold 0.95 0.25", "wait 0.1");
		Assert.Equal(0.8f, Menu.SettingScale.transform.position.x, 3);
		play.Do("hold 0.1 0.25", "wait 0.1");
		Assert.Equal(0.3f, Menu.SettingScale.transform.position.x, 3);
		play.Do("hold 0.55 0.25", "release");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("AccelerationBar"), 3);
		play.Do("tap CloseSettingPopUp", "wait 0.5");
		Assert.Equal(0.55f, PlayerPrefs.GetFloat("AccelerationBar"), 3);
		Assert.False(play.Shown("CloseSettingPopUp"));
		play.Do("hold 0.7 0.25", "wait 0.1", "release");
		Assert.Equal(0.55f, Menu.SettingScale.transform.position.x, 3);
		play.Do("tap 5_1_Setting_Button", "wait 0.5", "back", "wait 0.5", "hold 0.7 0.25", "wait 0.1", "release",
			"tap 5_1_Setting_Button", "wait 0.5", "tap CloseSettingPopUp", "wait 0.5");
		Assert.Equal(0.55f, PlayerPrefs.GetFloat("AccelerationBar"), 3);
	}

	[Fact]
	public void LeaderboardButtonShowsTheScores() {
		Play play = new Play();
		play.Do("wait 0.5", "tap 5_3_GameCenter_Button");
		Assert.Contains("native: Show_Score", play.Output);
	}

	[Fact]
	public void PrivacyPolicyOpensFromTheSettings() {
		Play play = new Play(eEXTERNAL_Build_Type.FreeWithAlphonso);
		play.Do("wait 0.5", "tap 5_1_Setting_Button", "wait 0.5", "tap PrivacyPolicy");
		// Only the FreeWithAlphonso build shows this link.
		Assert.Contains("OpenURL http://www.studio.example/privacy-policy/", play.Output);
	}

	[Fact]
	public void MicOptOutTurnsOnAndOff() {
		Play play = new Play(eEXTERNAL_Build_Type.FreeWithAlphonso);
		play.Do("wait 0.5", "tap 5_1_Setting_Button", "wait 0.5");
		Assert.True(play.Shown("OptOutOn"));
		Assert.False(play.Shown("OptOutOff"));
		play.Do("tap OptOutOn");
		Assert.Equal("1", PhoneNativeSide.MicState);
		Assert.True(play.Shown("OptOutOff"));
		Assert.False(play.Shown("OptOutOn"));
		play.Do("tap OptOutOff");
		Assert.Equal("0", PhoneNativeSide.MicState);
		Assert.True(play.Shown("OptOutOn"));
		Assert.False(play.Shown("OptOutOff"));
	}

	[Fact]
	public void BuildTypesShowAndHideTheirItems() {
		// Free shows coins and the leaderboard; FreeWithAlphonso adds mic opt-out and privacy;
		// Custom shows neither coins, leaderboard nor remove-ads; only CustomWithQuit shows Quit.
		Play play = new Play(eEXTERNAL_Build_Type.Free);
		play.Do("wait 0.5", "tap 5_1_Setting_Button", "wait 0.5");
		Assert.True(play.Shown("1_1_Coins_AddButton") && play.Shown("5_3_GameCenter_Button"));
		Assert.False(play.Shown("Quit") || play.Shown("OptOutOn") || play.Shown("OptOutOff") || play.Shown("PrivacyPolicy"));
		play = new Play(eEXTERNAL_Build_Type.FreeWithAlphonso);
		play.Do("wait 0.5", "tap 5_1_Setting_Button", "wait 0.5");
		Assert.True(play.Shown("OptOutOn") && play.Shown("PrivacyPolicy"));
		Assert.False(play.Shown("Quit"));
		play = new Play(eEXTERNAL_Build_Type.Custom);
		play.Do("wait 0.5");
		Assert.False(play.Shown("1_1_Coins_AddButton") || play.Shown("5_3_GameCenter_Button") || play.Shown("Quit"));
		Assert.False(play.Shown("5_2_RemoveAds_Button"));
		play = new Play(eEXTERNAL_Build_Type.CustomWithQuit);
		play.Do("wait 0.5");
		Assert.True(play.Shown("Quit"));
		Assert.False(play.Shown("1_1_Coins_AddButton") || play.Shown("5_3_GameCenter_Button"));
	}

	[Fact]
	public void LowBalancePromptFollowsTheBuildType() {
		// With no coins the 500 Mauser is too dear. Custom and CustomWithQuit show Back with
		// CustomText; every other build shows Yes and No with NormalText. Either way closing
		// leaves the guns usable.
		foreach (eEXTERNAL_Build_Type build in new[] { eEXTERNAL_Build_Type.Free, eEXTERNAL_Build_Type.Premium, eEXTERNAL_Build_Type.CustomWithIAP, eEXTERNAL_Build_Type.Custom, eEXTERNAL_Build_Type.CustomWithQuit }) {
			Play play = new Play(build);
			play.Do("wait 0.5", "tap 3_2_gun_image", "wait 0.5", "tap BuyButton", "wait 0.5");
			bool custom = build == eEXTERNAL_Build_Type.Custom || build == eEXTERNAL_Build_Type.CustomWithQuit;
			Assert.Equal(!custom, play.Shown("Yes") && play.Shown("No") && play.Text("NormalText") != null);
			Assert.Equal(custom, play.Shown("Back") && play.Text("CustomText") != null);
			Assert.False(play.Shown(custom ? "Yes" : "Back"));
			play.Do("tap " + (custom ? "Back" : "No"), "wait 0.5");
			Assert.False(play.Shown("Back") || play.Shown("No"));
			Assert.True(play.Enabled("3_2_gun_image"));
		}
	}

	[Fact]
	public void BackKeyWithNoPopUpOpenQuits() {
		// Do is false once the app has quit. The first back closes the coin shop and the second
		// quits, as Quit does in CustomWithQuit.
		Play play = new Play();
		play.Do("wait 0.5", "tap 1_1_Coins_AddButton", "wait 0.5");
		Assert.True(play.Do("back", "wait 0.5"));
		Assert.False(play.Shown("BuyCoinBtn4"));
		Assert.DoesNotContain("Application.Quit", play.Output);
		Assert.False(play.Do("back"));
		Assert.Contains("Application.Quit", play.Output);
		play = new Play(eEXTERNAL_Build_Type.CustomWithQuit);
		Assert.False(play.Do("wait 0.5", "tap Quit"));
		Assert.Contains("Application.Quit", play.Output);
	}

	[Fact]
	public void BoughtGunCoinsAndSliderSurviveARestart() {
		// The 4_1 gun costs 1000, so 1200 leaves 200. The coins, the unlock with its best kill of
		// 0 and the 0.6 slider all come back from the prefs file.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 1200));
		play.Do("wait 0.5", "tap 4_1_gun_image", "wait 0.5", "tap BuyButton", "wait 0.5");
		play.Do("tap 5_1_Setting_Button", "wait 0.5", "hold 0.6 0.25", "release", "tap CloseSettingPopUp");
		Host.Start(play.PrefsPath, eEXTERNAL_Build_Type.Free);
		play.Do("wait 0.5");
		Assert.Equal(0.6f, Menu.SettingScale.transform.position.x, 3);
		Assert.Equal("200", play.Text("Coins"));
		Assert.Equal("0", play.Text("BestKill3"));
		Assert.False(LockShown(2));
		Assert.True(LockShown(1));
	}

	[Fact]
	public void MusicButtonFollowsTheMusicFlagNotTheEffectsFlag() {
		// Effects on and music off must show MusicsButtonOff.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("IsSoundEnable", 1), ("IsMusicEnable", 0));
		play.Do("wait 0.5");
		Assert.True(play.Shown("MusicsButtonOff"));
		Assert.False(play.Shown("MusicsButtonOn"));
	}

	[Fact]
	public void BackKeyClosesTheTopPopUpByItsCode() {
		// The magazine low-balance prompt has code 7 and the gun one 5; back closes either to 0.
		// Back in the settings closes them without quitting.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 100));
		play.Do("wait 0.5", "tap 3_1_gun_Magazine_Addimage", "wait 0.5", "tap BuyMagazineBtn1", "wait 0.5");
		Assert.Equal(7, Menu.iPopUpNo);
		play.Do("back", "wait 0.5");
		Assert.Equal(0, Menu.iPopUpNo);
		Assert.False(play.Shown("Yes") || play.Shown("SelectedGunMagazines"));
		Assert.True(play.Enabled("3_1_gun_image"));
		play.Do("tap 3_2_gun_image", "wait 0.5", "tap BuyButton", "wait 0.5");
		Assert.Equal(5, Menu.iPopUpNo);
		play.Do("back", "wait 0.5");
		Assert.False(play.Shown("Yes"));
		Assert.Equal(0, Menu.iPopUpNo);
		play.Do("tap 5_1_Setting_Button", "wait 0.5", "back", "wait 0.5");
		Assert.False(play.Shown("CloseSettingPopUp"));
		Assert.DoesNotContain("Application.Quit", play.Output);
	}

	[Fact]
	public void OddStoredControlCounterOpensInAccelerationMode() {
		// 3 is odd, so the menu opens in the same mode as an odd count reached by tapping.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("SniperCtr", 3));
		play.Do("wait 0.5");
		Assert.True(play.Enabled("AccelarationBtn"));
		Assert.False(play.Enabled("joisticBtn"));
		Assert.Same(Menu._ControlLvlImg[0], Menu._AccelartionImg.texture);
		Assert.Same(Menu._ControlLvlImg[2], Menu._JoisticImg.texture);
	}

	[Fact]
	public void HarmlessMistakesDoNothing() {
		// A locked gun's magazine button opens nothing. Taps behind the open gun pop-up (code 1)
		// are ignored. A second quick tap on pack 2 buys nothing more: one 500 pack gives 4500
		// coins and 2 magazines.
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", ("TotalCoins", 5000));
		play.Do("wait 0.5", "tap 3_2_gun_Magazine_Addimage", "wait 0.5");
		Assert.False(play.Shown("SelectedGunMagazines"));
		Assert.Equal(0, Menu.iPopUpNo);
		play.Do("tap 3_2_gun_image", "wait 0.5", "tap 3_1_gun_image", "tap 1_1_Coins_AddButton", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Menu.iPopUpNo);
		Assert.False(play.Shown("BuyCoinBtn4"));
		play.Do("tap CancelButton", "wait 0.5", "tap 3_1_gun_Magazine_Addimage", "wait 0.5", "tap BuyMagazineBtn2", "tap BuyMagazineBtn2");
		Assert.Equal("4500", play.Text("Coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfMagazine_1"));
	}
}
