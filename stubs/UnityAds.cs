// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): a video is watched to the end and reported
// Finished on the next frame; before Initialize it reports Failed.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static int shown;
		static Advertisement() { Host.resetting += () => { initialized = false; shown = 0; }; }

		public static bool isSupported => true;
		public static void Initialize(string gameId) => initialized = true;
		public static bool IsReady() => initialized;

		public static void Show(string placementId, ShowOptions options)
		{
			if (initialized)
			{
				shown++;
				Debug.Log("[unity ads] video shown");
			}
			Host.Later(() => options?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed));
		}
	}
}
