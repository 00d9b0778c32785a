// Plays the Unity engine's part on the stand-ins of stubs/; each argument is an ad priority.
using System;
using UnityEngine;
using UnityEngine.UI;

// Acts as an Android game using the ad code: it builds the ads object and sends Start, then hooks
// a reward message. It shows one non-incentive and one incentive ad per argument, cycles the
// banner, and then clicks each promotion button.
Application.platform = RuntimePlatform.Android;
GameObject ads = new GameObject ("AdsNetwork");
ads.AddComponent<FB_InterstitialAdScene> ();
ads.AddComponent<AdsNetwork> ();
ads.SendMessage ("Start");
AdsNetwork.IncentiveAdReward += () => Console.WriteLine ("Reward granted");

foreach (string priority in args) {
	Console.WriteLine ("Priority " + priority + ":");
	AdsNetwork.ShowNonIncentiveAd (priority);
	AdsNetwork.ShowIncentiveAd (priority);
}

AdsNetwork.HideAdmobBanner ();
AdsNetwork.ShowAdmobBanner ();
AdsNetwork.DestroyAdmobBanner ();

GameObject panel = new GameObject ("FullScreenPromotion");
FullScreenPromotion promotion = panel.AddComponent<FullScreenPromotion> ();
foreach (string name in new [] { "Other", "TryLater", "DownloadNow" }) {
	// Reopens the panel before each click, so every button starts from an open panel.
	panel.SetActive (true);
	promotion.OnButtonClick (new GameObject (name).AddComponent<Button> ());
	Console.WriteLine ("After " + name + " the promotion is " + (panel.activeSelf ? "still open" : "closed"));
}
