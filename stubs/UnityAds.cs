// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): a video is watched to the end and reported
// Finished on the next frame, and the placement is not ready while it plays; before Initialize it reports Failed.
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
		static bool initialized, playing;
		public static int shown;
		static Advertisement() { Host.resetting += () => { initialized = playing = false; shown = 0; }; }

		public static bool isSupported => true;
		public static void Initialize(string gameId) => initialized = true;
		public static bool IsReady() => initialized && !playing;

		public static void Show(string placementId, ShowOptions options)
		{
			bool ready = IsReady();
			if (ready)
			{
				shown++;
				playing = true;
				Debug.Log("[unity ads] video shown");
			}
			Host.Later(() =>
			{
				if (ready) playing = false;
				options?.resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
			});
		}
	}
}
