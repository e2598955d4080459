// The host's part: builds the objects of the scenes "Splash", "Menu" and "GamePlay" with the project's
// components, wiring their inspector fields and buttons as the scenes do.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register must run before Program's first Host.Load, which names one of these three scenes.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("Splash", Splash);
		Host.RegisterScene("Menu", Menu);
		Host.RegisterScene("GamePlay", GamePlay);
	}

	/// <summary>
	/// The position is set after parenting and is a world position: a child made at z 10 under a
	/// parent at z -20 stays at world z 10, which is a local z of 30. y is always 0.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float z = 0f, float x = 0f)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.transform.position = new Vector3(x, 0, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each button gets an Image on the same object. A null onClick adds no listener and leaves the
	/// wiring to later code, as with the Music button below or BigAd2017.Initialize, which replaces
	/// BigAdOpen's listeners.
	/// </summary>
	static Button Button(string name, GameObject parent, UnityAction onClick)
	{
		var go = Make(name, parent);
		go.AddComponent<Image>();
		var button = go.AddComponent<Button>();
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}

	static Text Text(string name, GameObject parent, string text = "")
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Adds a collider with equal sides, so size 10 gives a 10 by 10 by 10 box; trigger marks it as
	/// a trigger, as the finish zone's is.
	/// </summary>
	static Collider Box(GameObject go, float size, bool trigger = false)
	{
		var box = go.AddComponent<Collider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return box;
	}

	static Sprite Sprite(string name) => new Sprite { name = name };

	public static void Splash()
	{
		var splash = Make("Splash");
		splash.AddComponent<SplashLoader>().bg = splash.AddComponent<GUITexture>();

		var ads = Make("AdManager");
		// The ad XML is read from the data folder beside the program; a missing file throws here,
		// and the rest of the scene is not built.
		var xml = Path.Combine(AppContext.BaseDirectory, "data", "oiltractorconstructiontrucksimulator.xml");
		ads.AddComponent<JAdController>().saved_xml = new TextAsset(File.ReadAllText(xml));
		var handler = ads.AddComponent<JAdsHandler>();
		// JAllCalls.instance is read only when a close button is clicked, not here, so it does not
		// matter that JAllCalls is added at the end of this method.
		UnityAction hideAll = () => JAllCalls.instance.HideAll();
		handler.cBanner = Make("CrossBanner", ads, false);
		handler.bigAd = Make("BigAd", ads, false);
		handler.moreGames = Make("MoreGamesList", ads, false);
		handler.exitPage = Make("ExitPage", ads, false);
		handler.exitPage2 = Make("ExitPage2", ads, false);
		foreach (var panel in new[] { handler.cBanner, handler.bigAd, handler.moreGames, handler.exitPage, handler.exitPage2 })
			Button("Close" + panel.name, panel, hideAll);
		var bigAd = ads.AddComponent<BigAd2017>();
		bigAd.gameName = Text("BigAdGame", handler.bigAd);
		bigAd.openButton = Button("BigAdOpen", handler.bigAd, null);
		// The template carries its Text on the button's own object because
		// JMoreGameList.Initialize reads GetComponent<Text> from each copy. The template is
		// hidden, so only the copies show, one activated per game.
		var item = Button("GameItem", handler.moreGames, null).gameObject;
		item.AddComponent<Text>();
		item.SetActive(false);
		ads.AddComponent<JMoreGameList>().itemTemplate = item;

		ads.AddComponent<JAllCalls>();
		ads.AddComponent<JGoogleAds>();
		ads.AddComponent<JUnityAds>();
		ads.AddComponent<JHeyZap>();
		ads.AddComponent<JGameServices>();
		ads.AddComponent<JFacebook>();
		ads.AddComponent<JInApp>();
		ads.AddComponent<JNotification>();
		ads.AddComponent<JFirebaseAnalytics>();
	}

	public static void Menu()
	{
		var root = Make("Menu");
		var menu = root.AddComponent<Menu>();
		menu.bgMusic = Make("BgMusic", root).AddComponent<AudioSource>();
		menu.totalLevels = 3;
		menu.totalPlayers = 3;
		// Five packs for store items 4 to 8: Menu.OnCallBackPurchasedItem adds coinPacks[itemNo -
		// 4], so BuyCoins3, item 6, adds 2500 coins.
		menu.coinPacks = new[] { 500, 1200, 2500, 6000, 15000 };

		var popUp = Make("PopUp");
		// Shrunk to zero rather than deactivated, so the pop-up stays active while it cannot be
		// seen.
		popUp.transform.localScale = Vector3.zero;
		var popUps = popUp.AddComponent<PopUpManager>();
		popUps.titleTxt = Text("Title", popUp);
		popUps.destTTxt = Text("DescTop", popUp);
		popUps.destMTxt = Text("DescMiddle", popUp);
		popUps.destBTxt = Text("DescBottom", popUp);
		popUps.okGroup = Make("OkGroup", popUp, false);
		popUps.okBtn = Button("Ok", popUps.okGroup, popUps.OnClosePopUP);
		popUps.yesNoGroup = Make("YesNoGroup", popUp, false);
		popUps.yesBtn = Button("Yes", popUps.yesNoGroup, null);
		popUps.noBtn = Button("No", popUps.yesNoGroup, popUps.OnClosePopUP);
		popUps.retryBtn = Button("Retry", popUp, null);

		menu.levelButtons = new LevelButtons[3];
		// Level n gets levelNo n and watchCount n, so Level2 has watchCount 2, and it is stored at
		// index n - 1.
		for (int n = 1; n <= 3; n++)
		{
			var level = Make("Level" + n, root);
			var buttons = level.AddComponent<LevelButtons>();
			buttons.levelNo = n;
			buttons.watchCount = n;
			buttons.leveltext = Text("LevelNo" + n, level);
			buttons.bestScoreTxt = Text("Best" + n, level);
			buttons.playObj = Button("Play" + n, level, null).gameObject;
			buttons.unlockObj = Button("Unlock" + n, level, null).gameObject;
			// The videos label is a child of the Unlock button, so it is hidden whenever that
			// button's object is.
			buttons.watchNType = Text("Videos" + n, buttons.unlockObj);
			buttons.stars = new[] { Make("Star" + n + "a", level), Make("Star" + n + "b", level), Make("Star" + n + "c", level) };
			menu.levelButtons[n - 1] = buttons;
		}

		var music = Button("Music", root, null);
		var musicOnOff = music.gameObject.AddComponent<MusicOnOff>();
		musicOnOff.onTexture = Sprite("MusicOn");
		musicOnOff.OffTexture = Sprite("MusicOff");
		// The listener is added only now because MusicOnOff did not exist when Button ran; Sound
		// below is wired the same way.
		music.onClick.AddListener(musicOnOff.SwitchMusic);
		var sound = Button("Sound", root, null);
		var soundOnOff = sound.gameObject.AddComponent<SoundOnOff>();
		soundOnOff.onTexture = Sprite("SoundOn");
		soundOnOff.OffTexture = Sprite("SoundOff");
		sound.onClick.AddListener(soundOnOff.SwitchSound);

		menu.storePanel = Make("StorePanel", root, false);
		// The item numbers count from 1 in this order: BuyNoAds 1, BuyAllLevels 2, BuyAllCars 3,
		// and BuyCoins1 to BuyCoins5 4 to 8. These match the cases of
		// Menu.OnCallBackPurchasedItem.
		string[] items = { "BuyNoAds", "BuyAllLevels", "BuyAllCars", "BuyCoins1", "BuyCoins2", "BuyCoins3", "BuyCoins4", "BuyCoins5" };
		for (int i = 0; i < items.Length; i++)
		{
			// A fresh variable on each pass: capturing i in PurchaseItem(i + 1) would make every
			// button buy item 9, since i is 8 once the loop ends.
			int itemNo = i + 1;
			Button(items[i], menu.storePanel, () => JAllCalls.instance.PurchaseItem(itemNo));
		}
		Button("Restore", menu.storePanel, () => JAllCalls.instance.RestorePurchases());
		Button("CloseStore", menu.storePanel, () => menu.storePanel.SetActive(false));
		Button("Store", root, menu.OnStoreClick);
		Button("FreeCoins", root, menu.WatchToGet250Coins);
		Button("FreeGems", root, menu.WatchToGet05Gems);

		// The panel starts inactive; JAdsHandler still finds it because SetFreeCreditActive
		// searches inactive objects too.
		var freeCreditPanel = Make("FreeCredit", root, false);
		var freeCredit = freeCreditPanel.AddComponent<JFreeCredit>();
		freeCredit.subscribeYT = Button("SubscribeYT", freeCreditPanel, freeCredit.OnYoutubeSubscribeBy);
		freeCredit.signInG = Button("SignInGoogle", freeCreditPanel, () => JAllCalls.instance.SignInGoogle());
		freeCredit.signInF = Button("SignInFacebook", freeCreditPanel, () => JAllCalls.instance.SignInFacebook());
		freeCredit.watchBtn = Button("WatchVideo", freeCreditPanel, freeCredit.WatchYouTubeVideo);
		Button("CloseFreeCredit", freeCreditPanel, () => JAllCalls.instance.HideAll());
		Button("FreeCredits", root, () => JAllCalls.instance.ShowFreeCredit());

		var more = Make("MoreGamePopUp", root);
		more.transform.localScale = Vector3.zero;
		var morePopUp = more.AddComponent<MoreGamePopUp>();
		Button("SignIn", more, morePopUp.OnSignIn);
		Button("MoreGames", more, morePopUp.OnMoreGame);
		Button("Leaderboard", more, morePopUp.OnLeaderboard);
		Button("Achievements", more, morePopUp.OnAchievements);
		Button("CloseMore", more, morePopUp.OnClose);
		Button("More", root, morePopUp.OnOpen);

		Button("BigAdButton", root, () => JAllCalls.instance.ShowBigAd());
		Button("Share", root, () => JAllCalls.instance.Share());
		Button("Invite", root, () => JAllCalls.instance.OnInviteFriends());
		Button("LikePage", root, () => JAllCalls.instance.LikeFBPage());
		Button("Subscribe", root, () => JAllCalls.instance.OnYoutubeSubscribeClick());

		var speed = Make("SpeedSteps", root).AddComponent<CarFeatureStep>();
		speed.green = Sprite("StepGreen");
		speed.gray = Sprite("StepGray");
		speed._images = new[] { 1, 2, 3, 4 }.Select(n => Make("Step" + n, speed.gameObject).AddComponent<Image>()).ToArray();
		var nextCar = Button("NextCar", root, null);
		var looks = nextCar.gameObject.AddComponent<JButton>();
		looks.normal = Sprite("CarNormal");
		looks.pressed = Sprite("CarPressed");
		looks.Onver = Sprite("CarOver");
		looks.disable = Sprite("CarDisabled");
		nextCar.onClick.AddListener(() =>
		{
			looks.OnPressed();
			speed.Set(3);
		});
	}

	public static void GamePlay()
	{
		var cars = Make("Cars").AddComponent<PlayerAndAISet>();
		// The player starts at z -20, tagged Player; GameManager.Start later moves it to the
		// chosen level's spawn point.
		var player = Make("Player", cars.gameObject, true, -20);
		player.tag = "Player";
		Box(player, 2);
		player.AddComponent<Rigidbody>();
		cars.playerController = player.AddComponent<RCC_CarControllerV3>();
		cars._AI = new RCC_AICarController[2];
		for (int i = 0; i < 2; i++)
		{
			// The AI cars stand level with the player at z -20, side by side at x = 10 + 5i: AI1
			// at 10 and AI2 at 15.
			var ai = Make("AI" + (i + 1), cars.gameObject, true, -20, 10 + 5 * i);
			ai.AddComponent<Rigidbody>();
			cars._AI[i] = ai.AddComponent<RCC_AICarController>();
		}

		var manager = Make("GameManager").AddComponent<GameManager>();
		manager.playerAndAISet = cars;
		manager.levels = new LevelHandler[3];
		for (int n = 1; n <= 3; n++)
		{
			var level = Make("Level" + n).AddComponent<LevelHandler>();
			// Spawn point n sits at z 10n, so level 2's is at z 20, where GameManager.Start puts
			// the player when level 2 is chosen.
			level.spawnPoint = Make("SpawnPoint" + n, level.gameObject, true, 10 * n);
			level.currentWayPointsContainer = Make("Waypoints" + n, level.gameObject).AddComponent<RCC_AIWaypointsContainer>();
			level._AITracks = new RCC_AICarController[0];
			manager.levels[n - 1] = level;
		}
		// The panel must start inactive: GameManager.OnLevelCompleted returns at once while this
		// panel is active, so an active start would block the first completion.
		manager.levelCompletePanel = Make("LevelComplete", null, false);
		Text("LevelCompleteText", manager.levelCompletePanel, "LEVEL COMPLETE!");
		Button("BackToMenu", manager.levelCompletePanel, () => SceneManager.LoadScene("Menu"));

		// A trigger box 10 units across at z 200, with three fireworks that start inactive.
		var finish = Make("FinishZone", null, true, 200);
		Box(finish, 10, true);
		var zone = finish.AddComponent<FinishZone>();
		zone.effectObjs = new[] { Make("Firework1", finish, false), Make("Firework2", finish, false), Make("Firework3", finish, false) };

		var train = Make("Train", null, true, 0, 100);
		// With no rotation the train moves along +z at 10 per second from z 0 on x 100. It reaches
		// the finish point at z 80 after 8 seconds and the stopper at z 120 after 12, unless it
		// brakes first.
		train.AddComponent<ChainedTrainMovement>().speed = 10;
		// Made at x 100 and z 0, the ray object sits exactly on the train, at local position zero.
		Make("TrainRay", train, true, 0, 100).AddComponent<ChainedTrainRaycast>();
		Box(Make("ChainedTrainFinishPoint", null, true, 80, 100), 4);
		Box(Make("ChainedTrainStopper", null, true, 120, 100), 4);

		var chain = Make("Chain", train).AddComponent<CreatChain>();
		chain.chains = new[] { 1, 2, 3, 4 }.Select(n =>
		{
			var link = Make("Link" + n, chain.gameObject);
			link.AddComponent<Rigidbody>();
			return link;
		}).ToArray();
		Make("ChainEnd").AddComponent<ChainPositioner>().fixTo = train.transform;

		var spawner = Make("Spawner").AddComponent<ObjectSpawner>();
		spawner.objToSpawn = Make("Tree", null, false);
		spawner.spawnTime = 1.5f;
		// The inactive tree is the spawner's object and 1.5 its spawnTime; both points lie at x
		// -30, one at z 30 and one at z 60.
		spawner.spawnPoint = new[] { Make("TreePoint1", null, true, 30, -30), Make("TreePoint2", null, true, 60, -30) };
		var signal = Make("Signal").AddComponent<PassingLights>();
		signal.passingObj = Make("SignalLight", signal.gameObject);
		Make("Sky").AddComponent<SkyBoxRotator>();
		for (int n = 1; n <= 6; n++)
		{
			var worker = Make("Worker" + n);
			// Each of the six workers has an Animator that starts disabled, next to an
			// AnimatorEnabler.
			worker.AddComponent<Animator>().enabled = false;
			worker.AddComponent<AnimatorEnabler>();
		}
		Make("Smoke").AddComponent<DestroyOnTime>().time = 5;
		Make("DebugRay", null, true, 0, -100).AddComponent<TestScript>();

		// Built with the GameObject constructor rather than Make, because passing
		// typeof(RectTransform) gives these UI objects a RectTransform instead of a plain
		// Transform.
		var area = new GameObject("JoystickArea", typeof(RectTransform));
		area.AddComponent<MoveAbleJoystic>();
		var stick = new GameObject("Stick", typeof(RectTransform));
		stick.transform.SetParent(area.transform);
		stick.AddComponent<InvectorJoystick>();
	}
}
