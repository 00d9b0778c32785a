// Stand-in for the Chartboost SDK: each cached ad is shown once, each rewarded video watched.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation ();
	}

	public static class Chartboost
	{
		private static HashSet<(string, CBLocation)> cached = new HashSet<(string, CBLocation)> ();

		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		private static void cache (string ad, CBLocation location)
		{
			cached.Add ((ad, location));
			Console.WriteLine ("Chartboost caches " + ad);
		}

		private static void show (string ad, CBLocation location)
		{
			cached.Remove ((ad, location));
			Console.WriteLine ("Chartboost shows " + ad);
		}

		public static void cacheInterstitial (CBLocation location) { cache ("an interstitial", location); }

		public static bool hasInterstitial (CBLocation location) => cached.Contains (("an interstitial", location));

		public static void showInterstitial (CBLocation location) { show ("an interstitial", location); }

		public static void cacheRewardedVideo (CBLocation location) { cache ("a rewarded video", location); }

		public static bool hasRewardedVideo (CBLocation location) => cached.Contains (("a rewarded video", location));

		public static void showRewardedVideo (CBLocation location)
		{
			show ("a rewarded video", location);
			// Chartboost reports completion only after the viewer watches the video; this stub
			// reports it at once, always with reward 1.
			didCompleteRewardedVideo?.Invoke (location, 1);
		}
	}
}
