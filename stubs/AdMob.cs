// Stand-in for Stan's Assets' Google Mobile Ads (AdMob) wrapper: records banners and interstitials, shows no real ad.
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER, SMART_BANNER, MEDIUM_RECTANGLE, FULL_BANNER, LEADERBOARD }

public static class GoogleMobileAd
{
	public static bool IsInited { get; private set; }
	static GoogleMobileAd() { Host.resetting += () => IsInited = false; }
	public static void Init() => IsInited = true;
}

public class GoogleMobileAdBanner
{
	public bool ShowOnLoad = true;
	public bool IsLoaded { get; private set; }
	public bool IsOnScreen { get; private set; }

	/// <summary>
	/// Loading always succeeds on a later host step here, unlike a real ad request, which can fail.
	/// </summary>
	internal GoogleMobileAdBanner() => Host.Later(() =>
	{
		IsLoaded = true;
		if (ShowOnLoad) Show();
	});

	public void Show()
	{
		IsOnScreen = true;
		Debug.Log("[admob] banner shown");
	}

	public void Hide() => IsOnScreen = false;
}

public class AndroidAdMobController
{
	public bool IsInited { get; private set; }
	public string BannersUunitId { get; private set; } = string.Empty;
	public string InterstisialUnitId { get; private set; } = string.Empty;
	public readonly List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner>();
	public int interstitialsShown;

	public void Init(string adUnitId)
	{
		IsInited = true;
		BannersUunitId = InterstisialUnitId = adUnitId;
	}

	public void SetBannersUnitID(string id) => BannersUunitId = id;
	public void SetInterstisialsUnitID(string id) => InterstisialUnitId = id;

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		var banner = new GoogleMobileAdBanner();
		banners.Add(banner);
		return banner;
	}

	public void StartInterstitialAd()
	{
		interstitialsShown++;
		Debug.Log("[admob] interstitial shown");
	}
}
