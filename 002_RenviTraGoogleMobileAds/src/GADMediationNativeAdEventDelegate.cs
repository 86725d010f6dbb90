/*
 * Binds the native mediation event delegate protocol as a model class, adding five required video
 * callbacks to the inherited events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	/// <summary>
	/// Name sets the Objective-C class name registered for the generated model.
	/// </summary>
	[Protocol]
	[BaseType (typeof (NSObject),
		Name = "ApiDefinition__RenviTra_Google_MobileAds_GADMediationNativeAdEventDelegate")]
	[Model]
	interface GADMediationNativeAdEventDelegate : GADMediationAdEventDelegate {
		[Export ("init")]
		IntPtr Constructor ();

		/// <summary>
		/// Abstract makes each video callback required for implementers.
		/// </summary>
		[Abstract]
		[Export ("didPlayVideo")]
		void DidPlayVideo ();

		[Abstract]
		[Export ("didUnmuteVideo")]
		void DidUnmuteVideo ();

		[Abstract]
		[Export ("didMuteVideo")]
		void DidMuteVideo ();

		[Abstract]
		[Export ("didEndVideo")]
		void DidEndVideo ();

		[Abstract]
		[Export ("didPauseVideo")]
		void DidPauseVideo ();
	}
}
