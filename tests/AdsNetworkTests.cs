/*
 * Runs AdsNetwork and FullScreenPromotion against the SDK classes and checks what they print. Each
 * ad test creates a new ads object through start and captures the console with printed. Where ads
 * matter, shown reduces that capture to the networks that showed something, in order. The
 * assertions compare these strings, so changing any printed line changes the outcome.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// AdsNetwork and the stand-ins keep static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class AdsNetworkTests
{
	/// <summary>
	/// Start is sent only after both components are added, since SendMessage reaches only scripts
	/// already on the object. Passing facebook as false leaves out the Facebook component, so the
	/// fallbacks without it can be checked.
	/// </summary>
	private static void start (RuntimePlatform platform, bool facebook = true)
	{
		Application.platform = platform;
		GameObject ads = new GameObject ("AdsNetwork");
		if (facebook)
			ads.AddComponent<FB_InterstitialAdScene> ();
		ads.AddComponent<AdsNetwork> ();
		ads.SendMessage ("Start");
	}

	/// <summary>
	/// Swaps in a fresh writer before the action, so the result holds only what the action printed.
	/// The redirect stays in place until the next call.
	/// </summary>
	private static string printed (Action action)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		action ();
		return output.ToString ();
	}

	// The networks whose ads were shown, in order.
	private static string shown (string output) =>
		string.Join (",", output.Split ('\n').Where (line => line.Contains (" shows ")).Select (line => line.Substring (0, line.IndexOf (" shows "))));

	[Fact]
	public void startReadiesEveryNetworkOnPhonesOnly ()
	{
		// Expects only the Audience Network load on Linux, so that load does not pass through the
		// phone check the other networks need.
		Assert.Equal ("Audience Network loads YOUR_FB_PLACEMENT_ID", printed (() => start (RuntimePlatform.LinuxPlayer)).Trim ());
		string output = printed (() => start (RuntimePlatform.Android));
		foreach (string line in new [] { "Unity Ads readies", "Chartboost caches an interstitial", "Chartboost caches a rewarded video", "AdMob loads", "Audience Network loads" })
			Assert.Contains (line, output);
	}

	[Theory]
	[InlineData ("unity", "Unity Ads,Chartboost,Audience Network,AdMob")]
	[InlineData ("chartboost", "Chartboost,Unity Ads,Audience Network,AdMob")]
	[InlineData ("admob", "AdMob")]
	[InlineData ("fb", "Audience Network,Audience Network")]
	[InlineData ("other", "")]
	[InlineData ("unity", "Unity Ads,Chartboost,AdMob", false)]
	[InlineData ("chartboost", "Chartboost,Unity Ads,AdMob", false)]
	[InlineData ("fb", "Unity Ads,Chartboost,AdMob", false)]
	public void showNonIncentiveAdFollowsThePriorityThenFallsBack (string priority, string networks, bool facebook = true)
	{
		// Rows ending in false build the object without the Facebook component. Their expected
		// order simply drops Audience Network, and fb then follows the unity order.
		start (RuntimePlatform.Android, facebook);
		Assert.Equal (networks, shown (printed (() => {
			// The call count comes from splitting the expected list: four calls for unity, one for
			// admob and one for other, since splitting an empty string still gives one empty
			// element. Each SDK holds one ready ad, so each call uses one up and the next call
			// falls back to the next network.
			for (int i = 0; i < networks.Split (',').Length; i++)
				AdsNetwork.ShowNonIncentiveAd (priority);
		})));
	}

	[Fact]
	public void showNonIncentiveAdShowsNothingOnceAdsAreRemoved ()
	{
		start (RuntimePlatform.Android);
		PlayerPrefs.SetString ("RemoveAds", "Yes");
		string output = printed (() => AdsNetwork.ShowNonIncentiveAd ("unity"));
		// Set back right after the call, because PlayerPrefs is static and "Yes" would otherwise
		// silence ads in every later test.
		PlayerPrefs.SetString ("RemoveAds", "no");
		Assert.Equal ("", shown (output));
	}

	[Fact]
	public void closedAdmobInterstitialReloadsUnderTheOtherId ()
	{
		start (RuntimePlatform.Android);
		string output = printed (() => {
			AdsNetwork.ShowNonIncentiveAd ("admob");
			AdsNetwork.ShowNonIncentiveAd ("admob");
		});
		// Expects the first admob call to show the _2 interstitial. Closing it, which happens
		// inside Show here, reloads under the _1 id, which the second call then shows.
		Assert.Contains ("AdMob shows YOUR_ADMOB_INTERSTITIAL_ID_2\nAdMob loads YOUR_ADMOB_INTERSTITIAL_ID_1\nAdMob shows YOUR_ADMOB_INTERSTITIAL_ID_1\n", output);
	}

	[Theory]
	[InlineData ("unity", "Unity Ads,Chartboost", 2)]
	[InlineData ("chartboost", "Chartboost,Unity Ads", 2)]
	[InlineData ("admob", "", 0)]
	public void showIncentiveAdRewardsEachWatchedVideoOnce (string priority, string networks, int expectedRewards)
	{
		start (RuntimePlatform.Android);
		int rewards = 0;
		AdsNetwork.AdReward reward = () => rewards++;
		AdsNetwork.IncentiveAdReward += reward;
		string output = printed (() => {
			// Two calls per row. With unity, Unity Ads uses its one rewarded video and the second
			// call falls back to Chartboost; each watched video adds one reward, giving 2. With
			// admob, no rewarded video is shown and the count stays 0.
			AdsNetwork.ShowIncentiveAd (priority);
			AdsNetwork.ShowIncentiveAd (priority);
		});
		// Unsubscribes before asserting, so a failing assert cannot leave this counter attached to
		// the static event for later tests.
		AdsNetwork.IncentiveAdReward -= reward;
		Assert.Equal (networks, shown (output));
		Assert.Equal (expectedRewards, rewards);
	}

	[Fact]
	public void bannerIsHiddenShownAndDestroyed ()
	{
		start (RuntimePlatform.Android);
		string output = printed (() => {
			AdsNetwork.HideAdmobBanner ();
			AdsNetwork.ShowAdmobBanner ();
			AdsNetwork.DestroyAdmobBanner ();
		});
		// The banner is loaded during start, outside the capture, so only the three calls' lines
		// appear.
		Assert.Equal ("AdMob banner hidden\nAdMob banner shown\nAdMob banner destroyed\n", output);
	}

	[Theory]
	[InlineData ("DownloadNow", "Open URL: https://play.google.com/store/apps/details?id=com.example.promoted.game", false)]
	[InlineData ("TryLater", "", false)]
	[InlineData ("Other", "", true)]
	public void promotionButtonsOpenTheStoreOrClose (string button, string output, bool open)
	{
		// The panel gets no Start and is active by default. The expected text and activeSelf show
		// that DownloadNow opens the store and closes the panel, TryLater closes it silently, and
		// any other button does neither.
		GameObject panel = new GameObject ("FullScreenPromotion");
		FullScreenPromotion promotion = panel.AddComponent<FullScreenPromotion> ();
		Assert.Equal (output, printed (() => promotion.OnButtonClick (new GameObject (button).AddComponent<Button> ())).Trim ());
		Assert.Equal (open, panel.activeSelf);
	}
}
