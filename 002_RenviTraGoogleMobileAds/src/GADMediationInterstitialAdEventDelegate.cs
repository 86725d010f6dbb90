/*
 * Binds the interstitial mediation event delegate protocol, adding only an init constructor beyond
 * the inherited events.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	[Protocol]
	[BaseType (typeof (NSObject),
		Name = "ApiDefinition__RenviTra_Google_MobileAds_GADMediationInterstitialAdEventDelegate")]
	[Model]
	public interface GADMediationInterstitialAdEventDelegate : GADMediationAdEventDelegate {
		/// <summary>
		/// Binds init so the generated model class can be created.
		/// </summary>
		[Export ("init")]
		IntPtr Constructor ();
	}
}
