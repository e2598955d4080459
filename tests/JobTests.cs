/*
 * Drives the game one feature at a time on top of GameTest, which resets the host and static state
 * before each test. Each test either loads a scene with Start or reaches the menu with ToMenu. It
 * then acts through clicks, touches, keys or direct calls on JAllCalls, JAdController, GameData
 * and similar entry points. Finally it asserts on scene objects, saved data and what the stubbed
 * SDKs recorded. Many results arrive a frame or more later, so most actions are followed by
 * Host.Frame, Host.Run or Host.Away before checking. Counters such as Advertisement.shown and
 * notification ids keep growing within a test, so the order of steps matters.
 */
using System.Linq;
using Heyzap;
using JAds;
using SA.Analytics.Google;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>One short test a job of the game, started as the game starts it.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void Splash()
	{
		Start("Splash");
		// The splash background's pixel inset is expected to cover a 1080 by 1920 portrait screen.
		var inset = Object.FindObjectOfType<SplashLoader>(false).bg.pixelInset;
		Assert.Equal((1080f, 1920f), (inset.width, inset.height));
		// The menu loads between 3.9 and 4.1 seconds after the splash starts, which is why ToMenu
		// runs for 4.1 s.
		Host.Run(3.9f);
		Assert.Equal("Splash", Host.scene);
		Host.Run(0.2f);
		Assert.Equal("Menu", Host.scene);
		Assert.True(JAdController.instance);
	}

	[Fact]
	public void AdSchedule()
	{
		Start("Splash");
		// By 2 s into the splash the ad SDKs are set up: Unity Ads is ready, AdMob holds the
		// interstitial id from JAllIDS and one banner, and one plus button sits at (5, 1728).
		Host.Run(2);
		var admob = Singleton<AndroidAdMobController>.Instance;
		Assert.True(Advertisement.IsReady());
		Assert.Equal(JAllIDS.InterstitialAdId, admob.InterstisialUnitId);
		Assert.Single(admob.banners);
		Assert.Equal((5, 1728), (AN_PlusButton.created.Single().x, AN_PlusButton.created.Single().y));
		// By 5.2 s from the start, exactly one interstitial has been shown.
		Host.Run(2.2f);
		Host.Run(1);
		Assert.Equal(1, admob.interstitialsShown);
		// A second menu interstitial asked for right after the first is not shown, so the count
		// stays at 1.
		JAdController.instance.ShowAd("menu");
		Assert.Equal(1, admob.interstitialsShown);
		// Fifteen seconds later, the levelcom placement plays a Unity Ads video rather than an
		// interstitial.
		Host.Run(15);
		JAdController.instance.ShowAd("levelcom");
		Assert.Equal(1, Advertisement.shown);
		JAdController.instance.LoadAd("menu");
		// The log line is matched verbatim, including its double space.
		Assert.Contains("ad  adfadfadf", Host.log);
		JAdController.instance.ShowBanner();
		Assert.True(admob.banners[0].IsOnScreen);
		JAdController.instance.HideBanner();
		Assert.False(admob.banners[0].IsOnScreen);
		// Once no-ads is bought, neither direct ads nor menu interstitials add to the count, even
		// 5 s later.
		JAdController.SetNoAdsPurchased();
		Host.Run(5);
		JAllCalls.instance.ShowDirectAds();
		JAdController.instance.ShowAd("menu");
		Assert.Equal(1, admob.interstitialsShown);
		// Reloading the splash makes a second banner, and that newer banner replaces the first
		// under the banner_AdManager key.
		Host.Load("Splash");
		Host.Run(1);
		Assert.Equal(2, admob.banners.Count);
		Assert.Same(admob.banners[1], JGoogleAds.registeredBanners["banner_AdManager"]);
	}

	[Fact]
	public void CrossPromotion()
	{
		Start("Splash");
		// One extra frame lets the ad handler fill the promotion panels from the bundled XML,
		// which GameTest's closed port forces.
		Host.Frame();
		var ads = JAdsHandler.instance;
		JAllCalls.instance.ShowBigAd();
		Assert.True(ads.bigAd.activeSelf);
		// The big ad may show any of the three games listed in that XML, so each of them is
		// accepted.
		Assert.Contains(TextOf("BigAdGame"), new[] { "Cargo Ship Builder", "Snow Plow Rescue", "City Bus Driver" });
		Click("BigAdOpen");
		Assert.StartsWith("https://play.google.com/store/apps/details?id=com.example.", Application.openedUrls.Last());
		JAllCalls.instance.ShowMoreGames();
		Click("Snow Plow Rescue");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.snowplow", Application.openedUrls.Last());
		// Clicking one entry in the more-games list leaves the other entries active.
		Assert.True(Active("City Bus Driver") && Active("Cargo Ship Builder"));
		JAllCalls.instance.ShowCSmallBanner();
		JAllCalls.instance.ShowExitPage();
		JAllCalls.instance.ShowExitPage2();
		Assert.True(ads.cBanner.activeSelf && ads.exitPage.activeSelf && ads.exitPage2.activeSelf);
		// Closing the second exit page is expected to hide every cross-promotion panel, including
		// the banner and the big ad.
		Click("CloseExitPage2");
		Assert.False(ads.cBanner.activeSelf || ads.bigAd.activeSelf || ads.moreGames.activeSelf || ads.exitPage.activeSelf || ads.exitPage2.activeSelf);
		// The 4.1 s run reaches the menu, where the free-credit panel is then opened and hidden.
		Host.Run(4.1f);
		JAllCalls.instance.ShowFreeCredit();
		Assert.True(Active("FreeCredit"));
		JAllCalls.instance.HideAll();
		Assert.False(Active("FreeCredit"));
	}

	[Fact]
	public void RewardVideo()
	{
		ToMenu();
		var admob = Singleton<AndroidAdMobController>.Instance;
		int interstitials = admob.interstitialsShown;
		// Host.Click is called without a frame, so the pop-up still shows LOADING with a Retry
		// button until the video result arrives.
		Assert.True(Host.Click("FreeCoins"));
		Assert.Equal("LOADING", TextOf("Title"));
		Assert.True(Active("Retry"));
		// The video reports Finished one frame later, which grants 250 coins; the interstitial
		// count stays unchanged, so this path shows only the video.
		Host.Frame();
		Assert.Equal(250, GameData.GetCoins());
		Assert.Equal((1, interstitials), (Advertisement.shown, admob.interstitialsShown));
		Assert.Equal("You just reward some Coins", TextOf("DescMiddle"));
	}

	[Fact]
	public void GooglePlayGames()
	{
		ToMenu();
		JAllCalls.instance.SignInGoogle();
		// The sign-in result comes one frame later, and the first sign-in grants 250 coins.
		Host.Frame();
		Assert.True(JAllCalls.instance.IsConnectedWithGoogle());
		Assert.Equal(250, GameData.GetCoins());
		Assert.Equal("You just reward 250 coins for first time login", TextOf("DescMiddle"));
		// The leaderboard pop-up shows the submitted score of 1234 once a frame has passed.
		JAllCalls.instance.SubmitScore(1234);
		JAllCalls.instance.ShowLeaderboard();
		Host.Frame();
		Assert.EndsWith("score: 1234", AN_PoupsProxy.messages.Last());
		// Unlocking achievement 2 makes the logged total 1.
		JAllCalls.instance.UnlockAchivments(2);
		JAllCalls.instance.ShowAchivements();
		Host.Frame();
		Assert.Contains("Total Achievements:1", Host.log);
		JAllCalls.instance.ResetAllAchivements();
		Assert.Empty(Singleton<GooglePlayManager>.Instance.Achievements);
		// SetGPlus moves the most recently created plus button to (10, 20), and ShowGPlus and
		// HideGPlus switch its visibility.
		JAllCalls.instance.SetGPlus(10, 20);
		JAllCalls.instance.ShowGPlus();
		var plus = AN_PlusButton.created.Last();
		Assert.True(plus.visible && plus.x == 10 && plus.y == 20);
		JAllCalls.instance.HideGPlus();
		Assert.False(plus.visible);
		JAllCalls.instance.SignOutGoogle();
		Assert.False(JAllCalls.instance.IsConnectedWithGoogle());
	}

	[Fact]
	public void Facebook()
	{
		ToMenu();
		var fb = Singleton<SPFacebook>.Instance;
		// Two friends are added before init so that the friends list and the invites have entries
		// to count.
		fb.friends.Add(new FB_UserInfo { Id = "7" });
		fb.friends.Add(new FB_UserInfo { Id = "8" });
		JAllCalls.instance.InitFacebook();
		JAllCalls.instance.SignInFacebook();
		// Time is paused while the Facebook login is pending and runs again once its result
		// arrives a frame later.
		Assert.Equal(0f, Time.timeScale);
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(JAllCalls.instance.IsConnectedWithFacebook());
		Assert.Equal(250, GameData.GetCoins());
		Assert.Equal("You just reward 250 coins for first time login", TextOf("DescMiddle"));
		JAllCalls.instance.Share();
		Host.Frame();
		// Sharing posts the Play Store link built from the application identifier.
		Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, fb.posts.Single());
		JAllCalls.instance.GetUserData();
		Host.Frame();
		// The profile picture is expected to be a texture 50 pixels wide.
		Assert.Equal(50, JAllCalls.instance.GetFbProfileImage().texture.width);
		JAllCalls.instance.LoadFriendsApps();
		Host.Frame();
		Assert.Equal(2, fb.friendsList.Count);
		JAllCalls.instance.OnInviteFriends();
		Host.Frame();
		// Inviting friends leaves two toasts in the Android notification list.
		Assert.Equal(2, Toasts.Count);
		JAllCalls.instance.LikeFBPage();
		Assert.Equal(JAllIDS.facebookPage, Application.openedUrls.Last());
		JAllCalls.instance.SignOutFacebook();
		Assert.False(JAllCalls.instance.IsConnectedWithFacebook());
	}

	[Fact]
	public void Analytics()
	{
		Start("Splash");
		// Tracking and Firebase are both started by the splash's first frame.
		Assert.True(Manager.tracking && SA.Analytics.Firebase.Analytics.inited);
		JAllCalls.instance.SendAnalyticsUserAt("menu");
		JAllCalls.instance.LikeFBPage();
		JFirebaseAnalytics.instance.VideoWatched();
		// Hits are kept in call order: first the homepage page view from the splash start, then
		// the screen view, the social like and the reward-video event.
		Assert.Equal(new[] { "PAGEVIEW " + Application.identifier + "/home homepage", "SCREENVIEW menu", "SOCIAL like facebook /Button", "EVENT video play Reward 1" }, Manager.Client.hits);
	}

	[Fact]
	public void InAppPurchases()
	{
		ToMenu();
		// The store panel opens on the click, and billing reports as set up one frame later.
		Click("Store");
		Assert.True(Active("StorePanel"));
		Host.Frame();
		Assert.True(JInApp.isInited);
		AndroidInAppPurchaseManager.PayForTesting();
		// Buying the first coin pack gives 500 coins and also turns on no-ads within 0.1 s.
		Click("BuyCoins1");
		Host.Run(0.1f);
		Assert.Equal(500, GameData.GetCoins());
		Assert.True(JAdController.IsNoAdsPurchased());
		Assert.Equal("Successfully get coins", TextOf("DescMiddle"));
		// Buying all levels unlocks level 3 and hides its lock button.
		Click("BuyAllLevels");
		Host.Run(0.1f);
		Assert.True(GameData.IsLevelUnLock(3));
		Assert.False(Active("Unlock3"));
		// The coins boost is bought and then restored, a frame apart each time, and the boost flag
		// is checked after the restore.
		JAllCalls.instance.PurchaseItem(JInApp.COINS_BOOST);
		Host.Frame();
		JAllCalls.instance.RestorePurchases();
		Host.Frame();
		Assert.True(GameDataExample.coinsBoost);
	}

	[Fact]
	public void Notifications()
	{
		Start("Splash");
		// After 1 s on the splash, cloud messaging is started. OneSignal is started with the cloud
		// id and set to Notification for in-focus display, which differs from the InAppAlert reset
		// value. Three local notifications get ids 0, 1 and 2.
		Host.Run(1);
		var notifications = Singleton<UM_NotificationController>.Instance;
		Assert.True(Singleton<GoogleCloudMessageService>.Instance.inited);
		Assert.Equal(JAllIDS.cloudId, OneSignal.started.appId);
		Assert.Equal(OneSignal.OSInFocusDisplayOption.Notification, OneSignal.inFocusDisplayType);
		Assert.Equal(new[] { 0, 1, 2 }, notifications.scheduled.Keys.OrderBy(k => k));
		// Cancelling the last notification removes the highest id, 2.
		JNotification.instance.CancleLastNotification();
		Assert.Equal(new[] { 0, 1 }, notifications.scheduled.Keys.OrderBy(k => k));
		JNotification.instance.CancleAllNotification();
		Assert.Empty(notifications.scheduled);
		JNotification.instance.ToastMessage("hi");
		JNotification.instance.ShowNotificationPopUp();
		Assert.Equal("hi", Toasts.Single());
		Assert.Single(notifications.popups);
		// Each of the two further splash loads schedules three notifications, first with ids 3 to
		// 5 and then 6 to 8. Only 6 to 8 remain, so a load clears what was scheduled before it.
		Host.Load("Splash");
		Host.Run(1);
		Host.Load("Splash");
		Host.Run(1);
		Assert.Equal(new[] { 6, 7, 8 }, notifications.scheduled.Keys.OrderBy(k => k));
	}

	[Fact]
	public void YouTubeCredit()
	{
		ToMenu();
		JAllCalls.instance.OnYoutubeSubscribeClick();
		Assert.Equal(JAllIDS.youtubesubUrl, Application.openedUrls.Last());
		// After 3.5 s away from the app once the channel link has opened, the subscription counts
		// and 1000 coins are given.
		Host.Away(3.5f);
		Assert.True(JAllCalls.IsSubscribeChannel());
		Assert.Equal(1000, GameData.GetCoins());
		Assert.Equal("You just rewarded some 1,000 coins for subscribing our channel", TextOf("DescMiddle"));
	}

	[Fact]
	public void FreeCreditPanel()
	{
		ToMenu();
		// The Facebook credit is marked as already taken, so only the Facebook sign-in button is
		// disabled.
		JAllCalls.SetIsSignInFacebookCreditGet("true");
		JAllCalls.instance.ShowFreeCredit();
		Host.Frame();
		var credit = Object.FindObjectOfType<JFreeCredit>(false);
		Assert.False(credit.signInF.interactable);
		Assert.True(credit.signInG.interactable && credit.subscribeYT.interactable);
		Click("SubscribeYT");
		Host.Away(3.5f);
		Assert.Equal(1000, GameData.GetCoins());
		Assert.False(credit.subscribeYT.interactable);
		Click("WatchVideo");
		// After 21 s away, the watch-video button has given 50 coins and a toast, on top of the
		// 1000 from subscribing.
		Host.Away(21);
		Assert.Equal(1050, GameData.GetCoins());
		Assert.StartsWith("You just rewarded 50 coins", Toasts.Last());
	}

	[Fact]
	public void SavedData()
	{
		// These are the defaults with no saved data: level 1, player 1, no coins or gems, an empty
		// come-from, and only level 1 and player 1 unlocked.
		Assert.Equal((1, 1, 0, 0, ""), (GameData.GetLevel(), GameData.GetCurrentPlayer(), GameData.GetCoins(), GameData.GetGems(), GameData.GetComeFrom()));
		Assert.True(GameData.IsLevelUnLock(1) && GameData.IsPlayerUnlock(1));
		Assert.False(GameData.IsLevelUnLock(2) || GameData.IsPlayerUnlock(2));
		GameData.SetCoins(10);
		GameData.SetGems(2);
		GameData.SetLevel(3);
		GameData.SetCurrentPlayerTo(2);
		GameData.SetStarsOfLevel(3, 2);
		GameData.SetBestScoreOfLevel(3, 700);
		GameData.SetTotalScore(900);
		GameData.SetVideoWatchCount("Level", 3, 1);
		GameData.SetComeFrom("Menu");
		// Passing the string "true" to the lock setters unlocks level 2 and player 2.
		GameData.SetLevelLockTo("true", 2);
		GameData.SetPlayerLockTo("true", 2);
		Assert.Equal((10, 2, 3, 2, 2, 700, 900, 1, "Menu"), (GameData.GetCoins(), GameData.GetGems(), GameData.GetLevel(), GameData.GetCurrentPlayer(), GameData.GetStarsOfLevel(3),
			GameData.GetBestScoreOfLevel(3), GameData.GetTotalScore(), GameData.GetVideoWatchCount("Level", 3), GameData.GetComeFrom()));
		Assert.True(GameData.IsLevelUnLock(2) && GameData.IsPlayerUnlock(2));
	}

	[Fact]
	public void LevelSelect()
	{
		// These values are saved before the menu loads so that the level list shows them.
		GameData.SetBestScoreOfLevel(1, 900);
		GameData.SetStarsOfLevel(1, 2);
		ToMenu();
		// A level with no best score shows "---", and level 2 needs two videos to unlock.
		Assert.Equal(("900", "---", "2X"), (TextOf("Best1"), TextOf("Best2"), TextOf("Videos2")));
		// Two stars show as Star1a and Star1b, while Star1c stays hidden.
		Assert.True(Active("Star1a") && Active("Star1b") && !Active("Star1c") && !Active("Unlock1"));
		// Each Unlock2 click plays one video, taking the count from 2X to 1X; the second click
		// unlocks level 2 and removes its lock.
		Click("Unlock2");
		Host.Frame();
		Assert.Equal("1X", TextOf("Videos2"));
		Click("Unlock2");
		Host.Frame();
		Assert.True(GameData.IsLevelUnLock(2));
		Assert.False(Active("Unlock2"));
		Assert.Equal("You just unlock a new Level", TextOf("DescMiddle"));
		// Pressing Yes on the unlock pop-up starts a Facebook login.
		Click("Yes");
		Assert.Contains("[facebook] login", Host.log);
		// Playing level 2 loads GamePlay at once and saves 2 as the current level.
		Click("Play2");
		Assert.Equal(("GamePlay", 2), (Host.scene, GameData.GetLevel()));
	}

	[Fact]
	public void MenuRewards()
	{
		ToMenu();
		// Free gems give 5, and pressing Yes on the pop-up gives 5 more.
		Click("FreeGems");
		Host.Frame();
		Assert.Equal(5, GameData.GetGems());
		Assert.Equal("You just reward some Gems", TextOf("DescMiddle"));
		Click("Yes");
		Host.Frame();
		Assert.Equal(10, GameData.GetGems());
		// Purchased item 3 unlocks player 3, and the message reports it as all vehicles.
		Menu.instance.OnCallBackPurchasedItem(3);
		Assert.True(GameData.IsPlayerUnlock(3));
		Assert.Equal("You just unlock all Vehicles", TextOf("DescMiddle"));
		Menu.instance.CallBackInvite();
		Assert.Single(Toasts);
	}

	[Fact]
	public void PopUps()
	{
		ToMenu();
		var popUp = PopUpManager.instance;
		popUp.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.noAdsPurchased);
		// The pop-up scales open to 1 within 0.5 s and shows the no-ads texts.
		Host.Run(0.5f);
		Assert.Equal(1f, popUp.transform.localScale.x, 3);
		Assert.Equal(("AWESOME", "CONGRATULATIONS!", "Successfully purchased No Ads", "Thanks for purchasing"), (TextOf("Title"), TextOf("DescTop"), TextOf("DescMiddle"), TextOf("DescBottom")));
		Assert.True(Active("Ok") && !Active("Yes") && !Active("Retry"));
		Assert.True(Active("PopUP(Clone)"));
		// Pressing Ok scales the pop-up back to 0 within 0.5 s, after which a Click(Clone) object
		// exists.
		Click("Ok");
		Host.Run(0.5f);
		Assert.Equal(0f, popUp.transform.localScale.x, 3);
		Assert.True(Active("Click(Clone)"));
		popUp.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
		// Pressing Retry on the please-wait message plays one video but grants no coins.
		Click("Retry");
		Host.Frame();
		Assert.Equal(0, GameData.GetCoins());
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void MoreGamePopUp()
	{
		ToMenu();
		Click("More");
		// At 0.2 s the pop-up is still opening, with its x scale between 0.1 and 0.99.
		Host.Run(0.2f);
		var scale = GameObject.Find("MoreGamePopUp").transform.localScale.x;
		Assert.InRange(scale, 0.1f, 0.99f);
		Host.Run(0.3f);
		// Signing in from this pop-up connects at once, without a frame passing.
		Click("SignIn");
		Assert.True(JAllCalls.instance.IsConnectedWithGoogle());
		Click("MoreGames");
		Assert.True(JAdsHandler.instance.moreGames.activeSelf);
		// With no score submitted, the leaderboard pop-up reports that the board is not in the
		// list, and the logged achievements total is 0.
		Click("Leaderboard");
		Host.Frame();
		Assert.EndsWith("not found in leader boards list", AN_PoupsProxy.messages.Last());
		Click("Achievements");
		Host.Frame();
		Assert.Contains("Total Achievements:0", Host.log);
		Click("CloseMore");
		Host.Run(0.5f);
		Assert.Equal(0f, GameObject.Find("MoreGamePopUp").transform.localScale.x, 3);
	}

	[Fact]
	public void MusicAndSound()
	{
		// Both settings default to On in PlayerPrefs and in the button sprites, and the background
		// music is playing.
		ToMenu();
		var bgMusic = Menu.instance.bgMusic;
		Assert.Equal(("On", "On", "MusicOn", "SoundOn"), (PlayerPrefs.GetString("Music"), PlayerPrefs.GetString("Sound"), GameObject.Find("Music").GetComponent<Image>().sprite.name, GameObject.Find("Sound").GetComponent<Image>().sprite.name));
		Assert.True(bgMusic.isPlaying);
		// Each click switches its own setting, sprite and saved value; clicking Music again
		// restarts the music.
		Click("Music");
		Click("Sound");
		Assert.Equal(("Off", "Off", "MusicOff", "SoundOff"), (PlayerPrefs.GetString("Music"), PlayerPrefs.GetString("Sound"), GameObject.Find("Music").GetComponent<Image>().sprite.name, GameObject.Find("Sound").GetComponent<Image>().sprite.name));
		Assert.False(bgMusic.isPlaying);
		Click("Music");
		Assert.True(bgMusic.isPlaying);
	}

	[Fact]
	public void LevelPlay()
	{
		// Level 2 is saved before the scene loads, so only Level2's objects are active and the
		// player starts at SpawnPoint2.
		GameData.SetLevel(2);
		Start("GamePlay");
		Assert.True(Active("Level2") && !Active("Level1") && !Active("Level3"));
		Assert.Equal(GameObject.Find("SpawnPoint2").transform.position, GameObject.Find("Player").transform.position);
		var ai = Object.FindObjectOfType<PlayerAndAISet>(false)._AI;
		// Every AI car is enabled at speed 15 and follows Waypoints2.
		Assert.All(ai, car => Assert.True(car.enabled && car.maximumSpeed == 15 && car.waypointsContainer.name == "Waypoints2"));
		// Placing the player on the finish zone starts the ending. Firework1 shows by 0.3 s and
		// Firework3 by 0.7 s, and the AI cars stop. LevelComplete appears between 3.5 and 3.9 s,
		// and level 3 is unlocked.
		GameObject.Find("Player").transform.position = GameObject.Find("FinishZone").transform.position;
		Host.Run(0.3f);
		Assert.True(Active("Firework1") && !Active("Firework2"));
		Host.Run(0.4f);
		Assert.True(Active("Firework3"));
		Assert.All(ai, car => Assert.True(!car.enabled && car.maximumSpeed == 0));
		Host.Run(2.8f);
		Assert.False(Active("LevelComplete"));
		Host.Run(0.4f);
		Assert.True(Active("LevelComplete"));
		Assert.True(GameData.IsLevelUnLock(3));
	}

	[Fact]
	public void ChainedTrain()
	{
		Start("GamePlay");
		var train = Object.FindObjectOfType<ChainedTrainMovement>(false);
		// The train is still running at 2 s with z between 19 and 21. It brakes by 3.5 s and then
		// holds its position for 3 s.
		Host.Run(2);
		Assert.False(train.isBrake);
		Assert.InRange(train.transform.position.z, 19, 21);
		Host.Run(1.5f);
		Assert.True(train.isBrake);
		float stopped = train.transform.position.z;
		Host.Run(3);
		Assert.Equal(stopped, train.transform.position.z);
		// The level completes between 6.5 and 7 s and unlocks level 2.
		Assert.False(Active("LevelComplete"));
		Host.Run(0.5f);
		Assert.True(Active("LevelComplete"));
		Assert.True(GameData.IsLevelUnLock(2));
		// A second start turns the train 90 degrees about y and moves the stopper to x 160. The
		// train then brakes within 3 s with x between 107 and 109.
		Start("GamePlay");
		train = Object.FindObjectOfType<ChainedTrainMovement>(false);
		train.transform.localEulerAngles = new Vector3(0, 90, 0);
		GameObject.Find("ChainedTrainStopper").transform.position = new Vector3(160, 0, 0);
		Host.Run(3);
		Assert.True(train.isBrake);
		Assert.InRange(train.transform.position.x, 107, 109);
	}

	[Fact]
	public void Chain()
	{
		Start("GamePlay");
		var links = Object.FindObjectOfType<CreatChain>(false).chains;
		// Each link is jointed to the rigidbody of the next link.
		for (int i = 0; i < links.Length - 1; i++)
			Assert.Same(links[i + 1].GetComponent<Rigidbody>(), links[i].GetComponent<ConfigurableJoint>().connectedBody);
		// After 1 s, the chain end sits at the train's position.
		Host.Run(1);
		Assert.Equal(GameObject.Find("Train").transform.position, GameObject.Find("ChainEnd").transform.position);
	}

	[Fact]
	public void Scenery()
	{
		Start("GamePlay");
		// The signal light is on at 0.5 s and off by 1.5 s, and the skybox rotation tracks
		// Time.time to one decimal.
		Host.Run(0.5f);
		Assert.True(Active("SignalLight"));
		Host.Run(1);
		Assert.False(Active("SignalLight"));
		Assert.Equal(Time.time, RenderSettings.skybox.GetFloat("_Rotation"), 1);
		// Smoke shows at 4.7 s and is gone by 5.2 s.
		Host.Run(3.2f);
		Assert.True(Active("Smoke"));
		Host.Run(0.5f);
		Assert.False(Active("Smoke"));
		// Spawned every 1.5 s from 1.52 s, each hidden 8 s later and then handed out again.
		var trees = (System.Collections.Generic.List<GameObject>)typeof(ObjectSpawner).GetField("spawnObjs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Object.FindObjectOfType<ObjectSpawner>(false));
		// At 10 s, spawns at 1.52, 3.02, 4.52, 6.02, 7.52 and 9.02 give 6 objects. The first was
		// hidden at 9.52, leaving 5 active. At 10.9 s the 10.52 spawn has reused it, so all 6 are
		// active with no new object.
		Host.Run(4.8f);
		Assert.Equal((6, 5), (trees.Count, trees.Count(t => t.activeSelf)));
		Host.Run(0.9f);
		Assert.Equal((6, 6), (trees.Count, trees.Count(t => t.activeSelf)));
		// Each of the 100 workers gets an AnimatorEnabler over a disabled Animator, and the count
		// of animators enabled straight away only has to fall between 25 and 75.
		int started = 0;
		for (int i = 0; i < 100; i++)
		{
			var worker = new GameObject("Worker");
			worker.AddComponent<Animator>().enabled = false;
			worker.AddComponent<AnimatorEnabler>();
			started += worker.GetComponent<Animator>().enabled ? 1 : 0;
		}
		Assert.InRange(started, 25, 75);
	}

	[Fact]
	public void Joystick()
	{
		Start("GamePlay");
		// A touch at x 200 leaves the stick at x 0, while a touch at (800, 400) moves the stick
		// there.
		Host.Touch(TouchPhase.Began, 200, 400);
		Host.Frame();
		Assert.Equal(0f, GameObject.Find("Stick").transform.position.x);
		Host.Touch(TouchPhase.Began, 800, 400);
		Host.Frame();
		Assert.Equal(new Vector3(800, 400), GameObject.Find("Stick").transform.position);
		// Moving 50 pixels right gives Horizontal 0.5. At (1000, 600) the offset is (200, 200) and
		// both axes read about 0.707, so the vector is limited to length 1.
		Host.Touch(TouchPhase.Moved, 850, 400);
		Host.Frame();
		Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 3);
		Host.Touch(TouchPhase.Moved, 1000, 600);
		Host.Frame();
		Assert.Equal(0.707f, CrossPlatformInputManager.GetAxis("Horizontal"), 2);
		Assert.Equal(0.707f, CrossPlatformInputManager.GetAxis("Vertical"), 2);
		// Lifting the finger returns both axes to 0.
		Host.Touch(TouchPhase.Ended, 1000, 600);
		Host.Frame();
		Assert.Equal((0f, 0f), (CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical")));
		// After the area is switched off and on, a second finger (id 1) moves from (200, 400) to
		// (300, 500) and lifts. The first finger's Horizontal value of 0.5 stays in place.
		var area = GameObject.Find("JoystickArea");
		area.SetActive(false);
		area.SetActive(true);
		Host.Touch(TouchPhase.Began, 800, 400);
		Host.Frame();
		Host.Touch(TouchPhase.Moved, 850, 400);
		Host.Frame();
		Host.Touch(TouchPhase.Began, 200, 400, 1);
		Host.Frame();
		Host.Touch(TouchPhase.Moved, 300, 500, 1);
		Host.Frame();
		Host.Touch(TouchPhase.Ended, 300, 500, 1);
		Host.Frame();
		Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 3);
	}

	[Fact]
	public void ButtonLooks()
	{
		ToMenu();
		var looks = GameObject.Find("NextCar").GetComponent<JButton>();
		var image = looks.GetComponent<Image>();
		// Each state method swaps the image sprite, and a click leaves the pressed sprite showing.
		looks.OnOver();
		Assert.Equal("CarOver", image.sprite.name);
		looks.OnDisabled();
		Assert.Equal("CarDisabled", image.sprite.name);
		looks.OnNormal();
		Assert.Equal("CarNormal", image.sprite.name);
		Click("NextCar");
		Assert.Equal("CarPressed", image.sprite.name);
		// Three of the four feature steps are green.
		Assert.Equal(new[] { "StepGreen", "StepGreen", "StepGreen", "StepGray" }, Object.FindObjectOfType<CarFeatureStep>(false)._images.Select(i => i.sprite.name));
	}

	[Fact]
	public void DebugRay()
	{
		Start("GamePlay");
		// Nothing is reported until a collider is placed 6 units ahead of the ray, and the
		// reported distance is 5.5.
		Assert.DoesNotContain(Host.log, line => line.StartsWith("Found an object"));
		var box = new GameObject("Crate");
		box.AddComponent<Collider>();
		var ray = GameObject.Find("DebugRay").transform;
		box.transform.position = ray.position + new Vector3(0, 0, 6);
		Host.Frame();
		Assert.Contains("Found an object - distance: 5.5", Host.log);
		// Once the ray is turned 90 degrees about y, a box 6 units along z is missed and a box 6
		// units along x is hit.
		ray.localEulerAngles = new Vector3(0, 90, 0);
		box.transform.position = ray.position + new Vector3(0, 0, 6);
		Host.log.Clear();
		Host.Frame();
		Assert.DoesNotContain(Host.log, line => line.StartsWith("Found an object"));
		box.transform.position = ray.position + new Vector3(6, 0, 0);
		Host.Frame();
		Assert.Contains("Found an object - distance: 5.5", Host.log);
	}

	[Fact]
	public void BackKey()
	{
		Start("Splash");
		// The back key reaches Heyzap only after JHeyZap has been initialised.
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(0, HeyzapAds.backPresses);
		JHeyZap.instance.Initialize();
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1, HeyzapAds.backPresses);
	}
}
