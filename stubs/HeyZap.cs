// Stand-in for the HeyZap ads SDK (namespace Heyzap): records what is shown; a fetched tag is available;
// an incentivized video is watched to the end and reported on the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static string publisherId;
		public static int backPresses;
		static HeyzapAds() { Host.resetting += () => { publisherId = null; backPresses = 0; }; }

		public static void Start(string publisherId, int flags) => HeyzapAds.publisherId = publisherId;
		public static void ShowMediationTestSuite() => Debug.Log("[heyzap] test suite");

		public static bool OnBackPressed()
		{
			backPresses++;
			Debug.Log("[heyzap] back pressed");
			// This is always false here, as if no ad were open; the SDK returns true when the
			// press closed a showing ad.
			return false;
		}
	}

	public class HZShowOptions
	{
		public string Tag = "default";
	}

	public class HZIncentivizedShowOptions : HZShowOptions { }

	public class HZBannerShowOptions : HZShowOptions
	{
		public const string POSITION_TOP = "top";
		public string Position = "bottom";
	}

	public static class HZInterstitialAd
	{
		static readonly HashSet<string> fetched = new HashSet<string>();
		public static int shown;
		static HZInterstitialAd() { Host.resetting += () => { fetched.Clear(); shown = 0; }; }

		public static void Fetch(string tag) => fetched.Add(tag);
		public static bool IsAvailable(string tag) => fetched.Contains(tag);

		public static void Show()
		{
			shown++;
			Debug.Log("[heyzap] interstitial shown");
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		static AdDisplayListener listener;
		static HZIncentivizedAd() { Host.resetting += () => listener = null; }

		public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

		public static void ShowWithOptions(HZIncentivizedShowOptions options)
		{
			Debug.Log("[heyzap] video shown");
			Host.Later(() => listener?.Invoke("incentivized_result_complete", options.Tag));
		}
	}

	public static class HZBannerAd
	{
		public static bool onScreen;
		static HZBannerAd() { Host.resetting += () => onScreen = false; }

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			onScreen = true;
			Debug.Log("[heyzap] banner shown at " + options?.Position);
		}

		public static void Hide() => onScreen = false;
	}
}
