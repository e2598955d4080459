/*
 * Checks the game's ad, store, sign-in, YouTube, sound, analytics, joystick and train-level rules
 * through the GameTest host. Each fact starts a scene with ToMenu or Start, then drives it with
 * clicks, frames, timed runs and trips away from the app. It then asserts on coins, toasts, the
 * host log and the ad and analytics SDK counters.
 */
using System.Linq;
using Heyzap;
using SA.Analytics.Google;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void DownloadedScheduleWithInitOneRoutesVideosThroughHeyZap()
	{
		// The served ad schedule has its init value changed from 0 to 1, which the test name ties
		// to HeyZap routing.
		ServeAdXml("init=\"0\"", "init=\"1\"");
		ToMenu();
		Assert.Equal(JAds.JAllIDS.HeyId, HeyzapAds.publisherId);
		Assert.True(HZInterstitialAd.IsAvailable("post-level"));
		Host.Run(16);
		JAdController.instance.ShowAd("levelfail");
		Assert.Contains("[heyzap] video shown", Host.log);
		Host.Frame();
		// Coins are still 0 after the levelfail video, so showing it pays nothing; only the
		// FreeCoins click adds the 250.
		Assert.Equal(0, GameData.GetCoins());
		Click("FreeCoins");
		Assert.Equal(250, GameData.GetCoins());
		Assert.Equal(0, Advertisement.shown);
	}

	[Fact]
	public void InitOneFallsBackToUnityAdsWhileHeyZapHasNothing()
	{
		ServeAdXml("init=\"0\"", "init=\"1\"");
		Start("Splash");
		Host.Frame();
		// With HeyZap empty, the first call leaves the Unity Ads count at 0 and the second raises
		// it to 1, so the fallback shows on the second call.
		JAllCalls.instance.GiveRewards();
		Assert.Equal(0, Advertisement.shown);
		JAllCalls.instance.GiveRewards();
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void InitMinusOneShowsNoAds()
	{
		ServeAdXml("init=\"0\"", "init=\"-1\"");
		Start("Splash");
		Host.Run(6);
		JAllCalls.instance.ShowBanner();
		JAllCalls.instance.ShowDirectAds();
		JAdController.instance.ShowAd("menu");
		JAllCalls.instance.GiveRewards();
		Host.Frame();
		var admob = Singleton<AndroidAdMobController>.Instance;
		// Every ad entry point was called with init -1, yet the AdMob banners, AdMob interstitials
		// and Unity ads all stay at 0 and the HeyZap banner stays off.
		Assert.Equal((0, 0, 0, false), (admob.banners.Count, admob.interstitialsShown, Advertisement.shown, HZBannerAd.onScreen));
	}

	[Fact]
	public void UnpaidPurchaseChangesNothingAndTheStoreInitializesOnce()
	{
		ToMenu();
		Click("Store");
		Host.Frame();
		Click("BuyNoAds");
		Click("BuyCoins5");
		// Both purchases go unpaid, so after 0.1 seconds the no-ads flag, the coins and the title
		// stay unchanged.
		Host.Run(0.1f);
		Assert.False(JAdController.IsNoAdsPurchased());
		Assert.Equal(0, GameData.GetCoins());
		Assert.Equal("", TextOf("Title"));
		Click("CloseStore");
		Click("Store");
		// Reopening the store still lists 8 products, which the test name reads as the store
		// initializing only once.
		Assert.Equal(8, AndroidInAppPurchaseManager.Client.Inventory.Products.Count);
	}

	[Fact]
	public void SignInCreditIsGivenOnlyTheFirstTime()
	{
		ToMenu();
		JAllCalls.instance.SignInGoogle();
		Host.Frame();
		JAllCalls.instance.SignOutGoogle();
		JAllCalls.instance.SignInGoogle();
		Host.Frame();
		// Signing in, out and in again gives 250 coins, not 500.
		Assert.Equal(250, GameData.GetCoins());
	}

	[Fact]
	public void YouTubeQuickReturnsAskAgainThenGrant()
	{
		ToMenu();
		JAllCalls.instance.OnYoutubeSubscribeClick();
		// A one-second trip away counts as too quick: it gives a toast and no subscription.
		Host.Away(1);
		Assert.Equal("Must subscribe to channel, Try Again", Toasts.Single());
		Assert.False(JAllCalls.IsSubscribeChannel());
		Assert.Equal(0, GameData.GetCoins());
		JAllCalls.instance.OnYoutubeSubscribeClick();
		Host.Away(1);
		Assert.True(JAllCalls.IsSubscribeChannel());
		Assert.Equal(1000, GameData.GetCoins());
		JAllCalls.instance.OnYoutubeSubscribeBy();
		// Staying away 3.5 seconds after OnYoutubeSubscribeBy adds another 1000, so the total goes
		// from 1000 to 2000.
		Host.Away(3.5f);
		Assert.Equal(2000, GameData.GetCoins());
		Assert.StartsWith("You just rewarded 1,000 coins", Toasts.Last());
	}

	[Fact]
	public void FreeCreditShortTripsPayOnlyOnTheSecondSubscribe()
	{
		ToMenu();
		JAllCalls.instance.ShowFreeCredit();
		Host.Frame();
		Click("WatchVideo");
		// Even ten seconds away from WatchVideo still gives the "Must watch a video" toast.
		Host.Away(10);
		Assert.Equal("Must watch a video, Try again", Toasts.Last());
		Click("SubscribeYT");
		Host.Away(1);
		Assert.Equal(0, GameData.GetCoins());
		Click("SubscribeYT");
		Host.Away(1);
		Assert.Equal(1000, GameData.GetCoins());
	}

	[Fact]
	public void LockedLevelDoesNotOpen()
	{
		ToMenu();
		Click("Play2");
		// Level 2 is locked, so the scene stays Menu and the level stays 1.
		Assert.Equal(("Menu", 1), (Host.scene, GameData.GetLevel()));
	}

	[Fact]
	public void SoundOffLoadsNoPopUpSound()
	{
		ToMenu();
		Click("Sound");
		PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
		PopUpManager.instance.OnClosePopUP();
		Host.Frame();
		Assert.False(Active("PopUP(Clone)") || Active("Click(Clone)"));
	}

	[Fact]
	public void AnalyticsOffSendsNothing()
	{
		Host.RegisterScene("Splash", () =>
		{
			Scenes.Splash();
			// The flag is cleared inside the Splash loader, before the scene runs.
			Object.FindObjectOfType<JFirebaseAnalytics>(true).useAnalytics = false;
		});
		Start("Splash");
		JAllCalls.instance.SendAnalyticsUserAt("menu");
		JAllCalls.instance.LikeFBPage();
		JFirebaseAnalytics.instance.VideoWatched();
		Assert.False(Manager.tracking);
		Assert.Empty(Manager.Client.hits);
	}

	[Fact]
	public void JoystickAxesRegisterAgainWhenTheSceneReloads()
	{
		Start("GamePlay");
		Start("GamePlay");
		Host.Touch(TouchPhase.Began, 800, 400);
		Host.Frame();
		Host.Touch(TouchPhase.Moved, 800, 350);
		Host.Frame();
		// GamePlay loads twice, then the touch moves from y 400 to 350. The axis must read -0.5 to
		// 3 decimals, which shows the joystick axes work after the reload.
		Assert.Equal(-0.5f, CrossPlatformInputManager.GetAxis("Vertical"), 3);
	}

	[Fact]
	public void TrainStopperBrakesWithoutCompletingTheLevel()
	{
		Start("GamePlay");
		GameObject.Find("ChainedTrainStopper").transform.position = new Vector3(100, 0, 60);
		Host.Run(8);
		var train = Object.FindObjectOfType<ChainedTrainMovement>(false);
		Assert.True(train.isBrake);
		// Moved to z 60, the stopper brakes the train at z 8 to 9, short of finishing.
		Assert.InRange(train.transform.position.z, 8, 9);
		Assert.False(Active("LevelComplete"));
		Assert.False(GameData.IsLevelUnLock(2));
	}

	[Fact]
	public void TrainFinishCompletesTheLevelOncePerPlay()
	{
		ToMenu();
		Host.Run(10);
		Click("Play1");
		Host.Run(9);
		Assert.True(Active("LevelComplete"));
		Assert.Equal(1, Advertisement.shown);
		// Level 2 is relocked and the game runs 45 more seconds. It stays locked and the ad count
		// stays 1, so the finish fires once.
		GameData.SetLevelLockTo("false", 2);
		Host.Run(45);
		Assert.False(GameData.IsLevelUnLock(2));
		Assert.Equal(1, Advertisement.shown);
	}
}
