/*
 * Drives the example world through Application.Run and Application.Click, then checks PlayerPrefs,
 * objects found by name and the lines Debug.Log wrote to the captured console. Each test gets a
 * new instance, so the constructor's Game.Start clears the shared static engine state and rebuilds
 * the levels before the test body runs.
 */
using System;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

// One class, so the tests that share the engine's static state run one after another; each starts the example's world anew.
public class ScriptTests
{
	StringWriter log = new StringWriter();

	public ScriptTests()
	{
		// Debug.Log writes to the console, so redirecting it here lets the tests search the log
		// with Contains and DoesNotContain.
		Console.SetOut(log);
		Game.Start();
	}

	[Fact]
	public void BootKeepsConfigsRequestsAnAdAndOpensTheMenu()
	{
		// The first 0.1 seconds set isFirstTimeLaunch but request no ad yet. By 1.1 seconds an
		// interstitial is ready, and the menu's Restore object appears only between 1.1 and 2.1
		// seconds.
		Application.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		Assert.False(AdMobAndroid.isInterstitalReady());
		Application.Run(1);
		Assert.True(AdMobAndroid.isInterstitalReady());
		Assert.Null(GameObject.Find("Restore"));
		Application.Run(1);
		Assert.NotNull(GameObject.Find("Restore"));
		Assert.NotNull(GameObject.Find("GameConfigs"));
	}

	[Fact]
	public void ShowAdSkipsTheFirstLaunchThenShowsTheInterstitialThenAVideo()
	{
		Application.Run(2);
		// Of the three calls, the first shows nothing and raises isFirstTimeLaunch to 2, the
		// second shows the interstitial and the third a video. After 60 more seconds a new
		// interstitial is ready again.
		GameConfigs.mee.ShowAd();
		Assert.DoesNotContain("shown", log.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		GameConfigs.mee.ShowAd();
		Assert.Contains("interstitial shown", log.ToString());
		GameConfigs.mee.ShowAd();
		Assert.Contains("video shown", log.ToString());
		Application.Run(60);
		Assert.True(AdMobAndroid.isInterstitalReady());
	}

	[Fact]
	public void NoAdsBoughtRequestsAndShowsNoAd()
	{
		// Owning the no-ads SKU before boot sets NoAdsBuy during the inventory query, so no
		// interstitial is requested and ShowAd shows nothing even past the first launch.
		GoogleIAB.owned.Add("com.sniper3d.noads");
		Application.Run(2);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
		Assert.False(AdMobAndroid.isInterstitalReady());
		PlayerPrefs.SetInt("isFirstTimeLaunch", 2);
		GameConfigs.mee.ShowAd();
		Assert.DoesNotContain("shown", log.ToString());
	}

	[Fact]
	public void InAppsRestoreOwnedPurchasesAndGrantOnTheStoreCallbacks()
	{
		GoogleIAB.owned.Add("com.sniper3d.unlockallgunsandlevels");
		Application.Run(0.1f);
		Assert.Equal(20, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "com.sniper3d.noads" });
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));

		PlayerPrefs.SetInt("NoAdsBuy", 0);
		// A failed purchase grants nothing while the store owns nothing. Once the store owns the
		// no-ads SKU, the same failure leads to NoAdsBuy being 1.
		GoogleIABManager.purchaseFailed("cancelled", 1);
		Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));
		GoogleIAB.owned.Add("com.sniper3d.noads");
		GoogleIABManager.purchaseFailed("cancelled", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
	}

	[Fact]
	public void OnlyTheRestoreButtonRestoresPurchases()
	{
		Application.Run(2);
		GoogleIAB.owned.Add("com.sniper3d.noads");
		Game.Tex("Restore2", 0, 0, 100, 50).AddComponent<RestoreButtonClick>();
		// Restore2 covers 0–100 by 0–50, so (50, 25) hits it and nothing is restored. Restore, as
		// Game.Tex places it at 0.8 and 0.1 of 1280 by 800, covers 1024–1124 by 80–130, so (1050,
		// 100) hits it and grants NoAdsBuy.
		Application.Click(50, 25);
		Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));
		Application.Click(1050, 100);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
	}

	[Fact]
	public void LevelFailedScreenSizesSlidesShowsAnAdAndTakesClicks()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Application.LoadLevel("level7");
		Application.Run(2);
		Application.LoadLevel("LevelFailPage");
		Application.Run(0.1f);
		var home = GameObject.Find("HomeBtn").transform;
		Assert.Equal(1.5f, home.position.y);
		Assert.Equal(-1.5f, GameObject.Find("RetryBtn").transform.position.y);
		var inset = GameObject.Find("HomeBtn").guiTexture.pixelInset;
		// At 1920 wide, the 200-pixel HomeBtn becomes 200 × 1920 / 1280 = 300.
		Assert.Equal(300, inset.width, 3);
		Assert.Equal(225, inset.height, 3);
		Application.Run(1.5f);
		Assert.Equal(0.2f, home.position.y, 4);
		Assert.Equal(0.2f, GameObject.Find("RetryBtn").transform.position.y, 4);
		Assert.Equal(0.47f, GameObject.Find("Text").transform.position.y, 4);
		Assert.Contains("in  Show ad...", log.ToString());

		// HomeBtn starts at x 0.2 × 1920 = 384, so (100, 1000) hits nothing. RetryBtn at 0.6 and
		// 0.2 of 1920 by 1080 covers 1152–1452 by 216–441, which takes (1200, 300).
		Application.Click(100, 1000);
		Assert.NotNull(GameObject.Find("RetryBtn"));
		Application.Click(1200, 300);
		Assert.Equal("level7", Loading.levelName);
		Assert.NotNull(GameObject.Find("menuBg"));

		Application.LoadLevel("LevelFailPage");
		Application.Run(2);
		// HomeBtn covers 384–684 by 216–441, so (400, 300) hits it and the menu's Restore object
		// appears.
		Application.Click(400, 300);
		Assert.NotNull(GameObject.Find("Restore"));
	}

	[Fact]
	public void LoadingFadesInAndOpensOnlyAStreamedLevel()
	{
		Application.Run(2);
		Loading.levelName = "level12";
		Application.LoadLevel("Loading");
		Application.Run(1);
		var bg = GameObject.Find("menuBg");
		Assert.Equal(1, bg.guiTexture.color.a);
		Assert.Equal(0, bg.transform.localScale.x);
		Assert.Equal(1280, bg.guiTexture.pixelInset.width);
		Application.Run(1.1f);
		// level12 is registered in Game.Start, and its builder sets Status.currentlevel to 12.
		Assert.Equal(12, Status.currentlevel);

		// level99 is not registered, so GetStreamProgressForLevel gives 0 and the Loading screen
		// stays on screen after 5 seconds.
		Loading.levelName = "level99";
		Application.LoadLevel("Loading");
		Application.Run(5);
		Assert.NotNull(GameObject.Find("menuBg"));
	}
}
