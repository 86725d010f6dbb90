/*
 * Binds the native mediation ad protocol, merging two parent protocols and adding two read-only
 * flags.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	[Protocol]
	interface GADMediationNativeAd : GADMediatedUnifiedNativeAd, GADMediationAd {
		/// <summary>
		/// Without Abstract, both flags bind as optional members.
		/// </summary>
		[Export ("handlesUserClicks")]
		bool HandlesUserClicks { get; }

		[Export ("handlesUserImpressions")]
		bool HandlesUserImpressions { get; }
	}
}
