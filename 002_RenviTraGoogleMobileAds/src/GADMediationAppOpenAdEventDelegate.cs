/*
 * Declares app open ad callbacks, none marked Abstract, so every one is optional. Model with an
 * NSObject base lets a subclass override only the full-screen, click or impression callbacks it
 * needs.
 */
namespace RenviTra.Google.MobileAds;

using Foundation;

/// <summary>The protocol that handle app open ad events.</summary>
[Protocol, Model, BaseType (typeof(NSObject))]
interface GADMediationAppOpenAdEventDelegate : GADMediationAdEventDelegate {
	[Export ("didDismissFullScreenView")]
	void DidDismissFullScreenView ();

	[Export ("didFailToPresentWithError:")]
	void DidFailToPresent (NSError error);

	[Export ("reportClick")]
	void ReportClick ();

	[Export ("reportImpression")]
	void ReportImpression ();

	[Export ("willDismissFullScreenView")]
	void WillDismissFullScreenView ();

	[Export ("willPresentFullScreenView")]
	void WillPresentFullScreenView ();
}
