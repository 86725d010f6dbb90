/*
 * Banner protocol: a required, possibly null view and an optional resize call.
 */
namespace RenviTra.Google.MobileAds;

using Foundation;
using ObjCRuntime;
using UIKit;

[Protocol]
interface GADMediationBannerAd : GADMediationAd {
	[Abstract, NullAllowed, Export ("view")]
	UIView View { get; }

	// optional
	[Export ("changeAdSizeTo:")]
	void ChangeAdSize (AdSize adSize);
}
