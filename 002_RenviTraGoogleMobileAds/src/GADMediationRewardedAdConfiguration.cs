/*
 * Binds the rewarded mediation ad configuration, adding no members to the base configuration.
 */
using System.Runtime.Versioning;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	[BaseType (typeof (GADMediationAdConfiguration))]
	interface GADMediationRewardedAdConfiguration {
	}
}
