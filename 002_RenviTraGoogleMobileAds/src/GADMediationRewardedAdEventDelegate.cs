/*
 * Binds the rewarded mediation event delegate protocol as a model class, adding three required
 * callbacks for video end, reward and video start.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds
{
	[Protocol]
	[BaseType (typeof (NSObject),
		Name = "ApiDefinition__RenviTra_Google_MobileAds_GADMediationRewardedAdEventDelegate")]
	[Model]
	interface GADMediationRewardedAdEventDelegate : GADMediationAdEventDelegate {
		/// <summary>
		/// Binds init so the model class can be created without arguments.
		/// </summary>
		[Export ("init")]
		IntPtr Constructor ();

		[Abstract]
		[Export ("didEndVideo")]
		void DidEndVideo ();

		[Abstract]
		[Export ("didRewardUser")]
		void DidRewardUser ();

		[Abstract]
		[Export ("didStartVideo")]
		void DidStartVideo ();
	}
}
