/*
 * Lists banner ad callbacks with the same selectors as the app open delegate. None is Abstract, so
 * every one is optional, and Model lets a subclass override only the full-screen, click or
 * impression callbacks it needs.
 */
namespace RenviTra.Google.MobileAds;

using Foundation;

/// <summary>The protocol that handle banner ad events.</summary>
[Protocol, Model, BaseType (typeof(NSObject))]
interface GADMediationBannerAdEventDelegate : GADMediationAdEventDelegate {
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
