/*
 * Binds the callback protocol that hands back either a mediated unified native ad or a load error
 * for a custom native-ad request.
 */
using Foundation;
using ObjCRuntime;

namespace RenviTra.Google.MobileAds {

	[BaseType (typeof (NSObject))]
	[Model]
	[Protocol]
	interface GADCustomEventNativeAdDelegate {

		[Abstract]
		[Export ("customEventNativeAd:didReceiveMediatedUnifiedNativeAd:")]
		void DidReceiveMediatedUnifiedNativeAd (GADCustomEventNativeAd customEventNativeAd, GADMediatedUnifiedNativeAd mediatedUnifiedNativeAd);

		[Abstract]
		[Export ("customEventNativeAd:didFailToLoadWithError:")]
		void DidFailToLoadWithError (GADCustomEventNativeAd customEventNativeAd, NSError error);
	}
}
