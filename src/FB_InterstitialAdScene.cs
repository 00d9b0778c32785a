/*
 * Loads an Audience Network interstitial. The load callback sets isLoaded, which gates showing and
 * is cleared by it, so each show needs a new LoadInterstitial.
 */
using UnityEngine;
using AudienceNetwork;

public class FB_InterstitialAdScene : MonoBehaviour
{
	public bool isLoaded;

	private InterstitialAd interstitialAd;

	public void LoadInterstitial ()
	{
		interstitialAd = new InterstitialAd ("YOUR_FB_PLACEMENT_ID");
		interstitialAd.InterstitialAdDidLoad = delegate () {
			isLoaded = true;
		};
		interstitialAd.LoadAd ();
	}

	public void ShowInterstitial_Fb ()
	{
		if (isLoaded) {
			interstitialAd.Show ();
			isLoaded = false;
		}
	}
}
