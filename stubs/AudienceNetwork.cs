// Stand-in for the Facebook Audience Network SDK: an interstitial loads at once.
using System;

namespace AudienceNetwork
{
	public class InterstitialAd
	{
		private string placementId;

		public Action InterstitialAdDidLoad;

		public InterstitialAd (string placementId) { this.placementId = placementId; }

		public void LoadAd ()
		{
			Console.WriteLine ("Audience Network loads " + placementId);
			InterstitialAdDidLoad?.Invoke ();
		}

		public void Show () { Console.WriteLine ("Audience Network shows " + placementId); }
	}
}
