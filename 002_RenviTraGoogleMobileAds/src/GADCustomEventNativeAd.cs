/*
 * Binds the protocol a custom native-ad adapter implements: the SDK passes the server parameter,
 * request, ad types and options to RequestNativeAd, and the adapter reports its result through its
 * delegate.
 */
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {

	[BaseType (typeof (NSObject), Name = "GADCustomEventNativeAd")]
	[Protocol]
	interface GADCustomEventNativeAd {

		[Abstract]
		[Export ("requestNativeAdWithParameter:request:adTypes:options:rootViewController:")]
		void RequestNativeAd (string serverParameter, GADCustomEventRequest request, NSObject[] adTypes, NSObject[] options, UIViewController rootViewController);

		[Abstract]
		[Export ("handlesUserClicks")]
		bool HandlesUserClicks {
			get;
		}

		[Abstract]
		[Export ("handlesUserImpressions")]
		bool HandlesUserImpressions {
			get;
		}

		/// <summary>
		/// Held weakly, so the adapter does not keep its delegate alive.
		/// </summary>
		[Abstract]
		[NullAllowed, Export ("delegate", ArgumentSemantic.Weak)]
		NSObject WeakDelegate { get; set; }

		/// <summary>
		/// This typed wrapper is set-only and writes through WeakDelegate, so reads must go through
		/// WeakDelegate.
		/// </summary>
		[Abstract]
		[Wrap ("WeakDelegate")]
		GADCustomEventNativeAdDelegate Delegate { set; }
	}
}
