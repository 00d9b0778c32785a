// Stand-in for the Google AdMob SDK: the viewer closes each interstitial shown.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd (AdRequest request) { Console.WriteLine ("AdMob banner loaded"); }

		public void Show () { Console.WriteLine ("AdMob banner shown"); }

		public void Hide () { Console.WriteLine ("AdMob banner hidden"); }

		public void Destroy () { Console.WriteLine ("AdMob banner destroyed"); }
	}

	public class InterstitialAd
	{
		private string adUnitId;
		private bool loaded;

		public event EventHandler OnAdClosed;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			Console.WriteLine ("AdMob loads " + adUnitId);
		}

		public bool IsLoaded () => loaded;

		public void Destroy () { loaded = false; }

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob shows " + adUnitId);
			// AdMob raises OnAdClosed when the viewer dismisses the ad; this stub raises it at
			// once, inside Show.
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
