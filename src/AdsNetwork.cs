/*
 * Shows ads from Unity Ads, Chartboost, AdMob and a Facebook interstitial component on Android and
 * iOS. Start prepares each network, caches Chartboost ads and loads the AdMob banner and first
 * interstitial. After that, the static Show methods pick a network from a priority string and fall
 * back to the others in a fixed order when it has nothing ready. Completed rewarded videos from
 * Unity Ads and Chartboost all raise one static IncentiveAdReward event. Ad objects live in static
 * fields, so the static methods depend on Start having run on some instance first, and a stored
 * "RemoveAds" value of "Yes" suppresses the banner and non-rewarded ads but not rewarded ones.
 */
using GoogleMobileAds.Api;
using UnityEngine;

using UnityEngine.Advertisements;
using ChartboostSDK;

public class AdsNetwork : MonoBehaviour 
{

	public delegate void AdReward();
	/// <summary>
	/// Subscribers get one call per completed rewarded video, with no amount or network passed
	/// along.
	/// </summary>
	public static event AdReward IncentiveAdReward;

	private static string unityGameId = "YOUR_UNITY_GAME_ID";
	private static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
	private static string admobInterstitialId1 = "YOUR_ADMOB_INTERSTITIAL_ID_1";
	private static string admobInterstitialId2 = "YOUR_ADMOB_INTERSTITIAL_ID_2";
	/// <summary>
	/// Holds whichever of the two interstitial IDs the most recent load picked.
	/// </summary>
	private static string admobInterstitialId = string.Empty;
	/// <summary>
	/// Incremented before each load, so the first load (1, odd) uses ID 2, the second (2, even)
	/// uses ID 1, and so on alternately.
	/// </summary>
	private int switchAdmobInterstitialId = 0;
	
	private static BannerView bannerView;
	private static InterstitialAd admobInterstitial;
	private static FB_InterstitialAdScene fb_inst_script;

	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

			InitializeUnityAdvertisement ();
			CacheChartboostInterstitial ();
			CacheChartboostRewardedVideo ();
			SetupChartboostDelegate ();

			LoadAdmobBanner ();
			LoadAdmobInterstitial ();
		}

		// The component lookup runs on every platform, and ShowNonIncentiveAd checks it for null
		// before each use.
		fb_inst_script = GetComponent<FB_InterstitialAdScene> ();

		if (fb_inst_script)
			fb_inst_script.LoadInterstitial ();

	}

	private void InitializeUnityAdvertisement(){
		if (Advertisement.isSupported)
			Advertisement.Initialize (unityGameId, false);
	}

	private void CacheChartboostInterstitial(){
		Chartboost.cacheInterstitial (CBLocation.HomeScreen);
	}

	private void CacheChartboostRewardedVideo(){
		Chartboost.cacheRewardedVideo (CBLocation.HomeScreen);
	}

	private void SetupChartboostDelegate(){
		// A second Start must not add the static handler twice.
		Chartboost.didCompleteRewardedVideo -= HandleChartboostVideoReward;
		Chartboost.didCompleteRewardedVideo += HandleChartboostVideoReward;
	}

	private void LoadAdmobBanner(){
		if (PlayerPrefs.GetString ("RemoveAds") == "Yes")
			return;
		// The banner is static and built only once, so later Starts reuse the existing one instead
		// of requesting another.
		if (bannerView == null) {
			bannerView = new BannerView (admobBannerId, AdSize.SmartBanner, AdPosition.Top);

			AdRequest request = new AdRequest.Builder ().Build ();

			bannerView.LoadAd (request);
			ShowAdmobBanner ();
		}
	}

	public static void ShowAdmobBanner(){
		bannerView.Show ();
	}

	public static void HideAdmobBanner(){
		bannerView.Hide ();
	}

	public static void DestroyAdmobBanner(){
		bannerView.Destroy ();
	}

	private void LoadAdmobInterstitial(){

		switchAdmobInterstitialId++;
		if(switchAdmobInterstitialId % 2 == 0)
			admobInterstitialId = admobInterstitialId1;
		else
			admobInterstitialId = admobInterstitialId2;

		// Each load replaces the static reference, and the closed-ad handler below is attached to
		// this new instance.
		admobInterstitial = new InterstitialAd (admobInterstitialId);

		AdRequest request = new AdRequest.Builder ().Build ();

		admobInterstitial.LoadAd (request);

		admobInterstitial.OnAdClosed += HandleAdmobInterstitialOnAdClosed;
	}

	/// <summary>
	/// Destroying the closed ad and loading the next keeps one interstitial pending, switching to
	/// the other ID each time.
	/// </summary>
	private void HandleAdmobInterstitialOnAdClosed(object sender, System.EventArgs args){
		admobInterstitial.Destroy ();
		LoadAdmobInterstitial ();
	}


	/// <summary>
	/// Recognised priorities are "unity", "chartboost", "admob" and "fb"; any other string shows
	/// nothing, and within a branch the first ready network in its order is shown.
	/// </summary>
	public static void ShowNonIncentiveAd(string priority){
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

			if(PlayerPrefs.GetString("RemoveAds","no")!="Yes"){

				if(priority.Equals("unity")){
					if (Advertisement.IsReady ()){
						Advertisement.Show ();
					}else if (Chartboost.hasInterstitial (CBLocation.HomeScreen)){
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					}
					else if(fb_inst_script && fb_inst_script.isLoaded)
						fb_inst_script.ShowInterstitial_Fb();
					else if(admobInterstitial.IsLoaded())
						admobInterstitial.Show();
				}
				else if(priority.Equals("chartboost")){
					if (Chartboost.hasInterstitial (CBLocation.HomeScreen))
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					else if(Advertisement.IsReady ())
						Advertisement.Show ();
					
					else if(fb_inst_script && fb_inst_script.isLoaded)
						fb_inst_script.ShowInterstitial_Fb();
					else if(admobInterstitial.IsLoaded())
						admobInterstitial.Show();
				}
				else if(priority.Equals("admob")){
					if(admobInterstitial.IsLoaded())
						admobInterstitial.Show();
					else if(Advertisement.IsReady ())
						Advertisement.Show ();
					else if (Chartboost.hasInterstitial (CBLocation.HomeScreen))
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					else if(fb_inst_script && fb_inst_script.isLoaded)
						fb_inst_script.ShowInterstitial_Fb();
				}
				else if(priority.Equals("fb")){
					Debug.Log(priority);

					if(fb_inst_script && fb_inst_script.isLoaded)
					{
						fb_inst_script.ShowInterstitial_Fb();
						// Only this branch asks the Facebook component to load again right after
						// showing.
						fb_inst_script.LoadInterstitial();
					}
					else if(Advertisement.IsReady ())
						Advertisement.Show ();
					else if (Chartboost.hasInterstitial (CBLocation.HomeScreen))
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					else if(admobInterstitial.IsLoaded())
						admobInterstitial.Show();
				}

			}
		}
	}

	/// <summary>
	/// Only "unity" and "chartboost" are handled, and each falls back only to the other of those
	/// two networks.
	/// </summary>
	public static void ShowIncentiveAd(string priority){
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

			if(priority.Equals("unity")){
				if (Advertisement.IsReady ("rewardedVideo")) {
					// The callback passes on a reward only when the result is Finished, not
					// Skipped or Failed.
					ShowOptions options = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
					Advertisement.Show ("rewardedVideo", options);
				} else if (Chartboost.hasRewardedVideo (CBLocation.HomeScreen)){
					// Chartboost reports completion through the didCompleteRewardedVideo delegate
					// registered in Start, not through a callback here.
					Chartboost.showRewardedVideo (CBLocation.HomeScreen);
				}
			}
			else if(priority.Equals("chartboost")){
				if (Chartboost.hasRewardedVideo (CBLocation.HomeScreen))
					Chartboost.showRewardedVideo (CBLocation.HomeScreen);
				else if (Advertisement.IsReady ("rewardedVideo")) {
					ShowOptions options = new ShowOptions { resultCallback = HandleUnityAdvertisementReward };
					Advertisement.Show ("rewardedVideo", options);
				}
			}
		}
	}

	private static void HandleUnityAdvertisementReward(ShowResult showResult){
		if (showResult == ShowResult.Finished) {
			if (IncentiveAdReward != null)
				IncentiveAdReward ();
		}
	}

	/// <summary>
	/// The location and reward amount from Chartboost are ignored; only the fact of completion is
	/// forwarded.
	/// </summary>
	private static void HandleChartboostVideoReward(CBLocation location, int reward){
		if (IncentiveAdReward != null)
			IncentiveAdReward ();
	}

	/// <summary>
	/// Raises the same reward event as the Unity and Chartboost handlers.
	/// </summary>
	private void HandleAdcolonyVideoReward(){
		if (IncentiveAdReward != null)
			IncentiveAdReward ();
	}
}
