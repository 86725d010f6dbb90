namespace RenviTra.Google.MobileAds;

using Foundation;
using ObjCRuntime;
using UIKit;

/// <summary>The protocol for AdMob mediation interstitial ad.</summary>
[Protocol]
interface GADMediationInterstitialAd : GADMediationAd {
	/// <summary>
	/// Abstract, so each interstitial adapter must implement presentation.
	/// </summary>
	[Abstract, Export ("presentFromViewController:")]
	void PresentFromViewController (UIViewController viewController);
}
