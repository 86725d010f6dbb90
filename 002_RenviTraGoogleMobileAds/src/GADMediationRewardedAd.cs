/*
 * Binds the rewarded mediation ad protocol, requiring adapters to present the ad from a given view
 * controller.
 */
using System.Runtime.Versioning;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	[Protocol]
	interface GADMediationRewardedAd : GADMediationAd {
		[Abstract]
		[Export ("presentFromViewController:")]
		void PresentFromViewController (UIViewController viewController);
	}
}
