/*
 * Binds the native mediation ad configuration, adding read-only loader options to the base
 * configuration.
 */
using System.Runtime.Versioning;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	[BaseType (typeof (GADMediationAdConfiguration))]
	interface GADMediationNativeAdConfiguration {

		[Export ("options")]
		AdLoaderOptions [] Options { get; }
	}
}
