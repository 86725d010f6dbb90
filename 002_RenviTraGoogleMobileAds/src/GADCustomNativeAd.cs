/*
 * Binds a loaded custom-format native ad. Callers read its asset keys, format ID, media content
 * and response info, report clicks by asset key and record impressions, and may attach a click
 * handler, a delegate and a root view controller.
 */
using System;

using Foundation;
using ObjCRuntime;
using CoreGraphics;
using UIKit;

namespace RenviTra.Google.MobileAds {
	[BaseType (typeof (NSObject))]
	public interface GADCustomNativeAd {

		[Export ("availableAssetKeys")]
		string[] AvailableAssetKeys { get; }

		[Export ("performClickOnAssetWithKey:")]
		void PerformClickOnAssetWithKey (string assetKey);

		[Export ("recordImpression")]
		void RecordImpression ();

		/// <summary>
		/// The handler block is copied when assigned, and null is accepted.
		/// </summary>
		[NullAllowed, Export ("customClickHandler", ArgumentSemantic.Copy)]
		GADNativeAdCustomClickHandler CustomClickHandler { set; get; }

		/// <summary>
		/// This typed wrapper reads and writes the same weakly held slot as WeakDelegate.
		/// </summary>
		[NullAllowed, Wrap ("WeakDelegate")]
		GADCustomNativeAdDelegate Delegate { get; set; }

		[NullAllowed, Export ("displayAdMeasurement")]
		GADDisplayAdMeasurement DisplayAdMeasurement { get; }

		[NullAllowed, Export ("formatID")]
		string FormatID { get; }

		[NullAllowed, Export ("mediaContent")]
		MediaContent MediaContent { get; }

		[NullAllowed, Export ("responseInfo")]
		GADResponseInfo ResponseInfo { get; }

		/// <summary>
		/// Held weakly, so the ad does not keep the view controller alive.
		/// </summary>
		[NullAllowed, Export ("rootViewController", ArgumentSemantic.Weak)]
		UIViewController RootViewController { get; set; }

		[NullAllowed, Export ("delegate", ArgumentSemantic.Weak)]
		NSObject WeakDelegate { get; set; }
	}
}
