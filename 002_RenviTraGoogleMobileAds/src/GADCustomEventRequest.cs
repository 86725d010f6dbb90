/*
 * Exposes read-only request data given to custom events: extra parameters, the testing flag and
 * user keywords.
 */
using Foundation;
using ObjCRuntime;

namespace RenviTra.Google.MobileAds {

	[BaseType (typeof (NSObject))]
	public interface GADCustomEventRequest {

		/// <summary>
		/// Copied on assignment, and may be null.
		/// </summary>
		[Export ("additionalParameters", ArgumentSemantic.Copy)]
		[NullAllowed]
		NSDictionary AdditionalParameters { get; }

		[Export ("isTesting")]
		bool IsTesting { get; }

		[Export ("userKeywords", ArgumentSemantic.Copy)]
		[NullAllowed]
		NSObject[] UserKeywords { get; }
	}
}
