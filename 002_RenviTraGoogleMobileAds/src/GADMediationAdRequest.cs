/*
 * Declares a binding protocol whose eight read-only properties each map, through Export, to the
 * Objective-C getter of that name. All are Abstract, so an implementer must supply every one; only
 * the four marked NullAllowed may return null.
 */
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace RenviTra.Google.MobileAds {
	[Protocol]
	interface GADMediationAdRequest {
		[Abstract, Export ("userKeywords")]
		[NullAllowed]
		NSObject [] UserKeywords { get; }

		/// <summary>
		/// Boxed as NSNumber rather than bool, and not marked NullAllowed.
		/// </summary>
		[Abstract, Export ("underAgeOfConsent")]
		NSNumber UnderAgeOfConsent { get; }

		[Abstract, Export ("maxAdContentRating")]
		[NullAllowed]
		string MaxAdContentRating { get; }

		[Abstract, Export ("childDirectedTreatment")]
		NSNumber ChildDirectedTreatment { get; }

		[Abstract, Export ("networkExtras")]
		[NullAllowed]
		AdNetworkExtras NetworkExtras { get; }

		[Abstract, Export ("credentials")]
		NSDictionary Credentials { get; }

		[Abstract, Export ("publisherId")]
		[NullAllowed]
		string PublisherId { get; }

		[Abstract, Export ("testMode")]
		bool TestMode { get; }
	}
}
