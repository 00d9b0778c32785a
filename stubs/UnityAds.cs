// Stand-in for the Unity Ads SDK: each ready placement holds one ad, used up when shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		private static HashSet<string> ready = new HashSet<string> ();

		public static bool isSupported => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

		public static void Initialize (string gameId, bool testMode)
		{
			ready.UnionWith (new [] { "video", "rewardedVideo" });
			Console.WriteLine ("Unity Ads readies video and rewardedVideo");
		}

		public static bool IsReady (string placementId = "video") => ready.Contains (placementId);

		public static void Show (string placementId = "video", ShowOptions options = null)
		{
			ready.Remove (placementId);
			Console.WriteLine ("Unity Ads shows " + placementId);
			// Unity Ads calls back after playback, possibly with Skipped or Failed; this stub
			// calls back at once with Finished.
			options?.resultCallback (ShowResult.Finished);
		}
	}
}
