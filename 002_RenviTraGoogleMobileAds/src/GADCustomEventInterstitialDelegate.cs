/*
 * Binds the Objective-C protocol through which a custom interstitial event reports back to the
 * SDK: loading success or failure, presentation, dismissal, clicks and leaving the app. Each C#
 * method is tied to one Objective-C selector by its Export attribute.
 */
using Foundation;
using ObjCRuntime;

namespace RenviTra.Google.MobileAds {

	/// <summary>
	/// Model together with Protocol makes the binding generator emit a protocol interface and a
	/// model class to subclass.
	/// </summary>
	[BaseType (typeof (NSObject))]
	[Model]
	[Protocol]
	interface GADCustomEventInterstitialDelegate {

		/// <summary>
		/// Abstract marks a required protocol member, so an implementation must supply every method
		/// here.
		/// </summary>
		[Abstract]
		[Export ("customEventInterstitialDidDismiss:")]
		void CustomEventInterstitialDidDismiss (GADCustomEventInterstitial customEvent);

		[Abstract]
		[Export ("customEventInterstitial:didFailAd:")]
		void CustomEventInterstitialDidFailAd (GADCustomEventInterstitial customEvent, NSError error);

		[Abstract]
		[Export ("customEventInterstitialDidReceiveAd:")]
		void CustomEventInterstitialDidReceiveAd (GADCustomEventInterstitial customEvent);

		/// <summary>
		/// This overload shares its C# name with the one above but maps to a different selector and
		/// also receives the loaded ad object.
		/// </summary>
		[Abstract]
		[Export ("customEventInterstitial:didReceiveAd:")]
		void CustomEventInterstitialDidReceiveAd (GADCustomEventInterstitial customEvent, NSObject ad);

		[Abstract]
		[Export ("customEventInterstitialWasClicked:")]
		void CustomEventInterstitialWasClicked (GADCustomEventInterstitial customEvent);

		[Abstract]
		[Export ("customEventInterstitialWillDismiss:")]
		void CustomEventInterstitialWillDismiss (GADCustomEventInterstitial customEvent);

		[Abstract]
		[Export ("customEventInterstitialWillLeaveApplication:")]
		void CustomEventInterstitialWillLeaveApplication (GADCustomEventInterstitial customEvent);

		[Abstract]
		[Export ("customEventInterstitialWillPresent:")]
		void CustomEventInterstitialWillPresent (GADCustomEventInterstitial customEvent);
	}
}
