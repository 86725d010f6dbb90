/*
 * Declares interfaces that the iOS binding generator turns into C# classes, each standing for the
 * Objective-C class or protocol in its BaseType or Protocol attribute and calling the selector in
 * each Export. Typical flow: MobileAds.SharedInstance and Start, then a static Load whose
 * completion delegate gets either the ad or an NSError, then setting Delegate and calling
 * PresentFromRootViewController. GAMInterstitialAd and GAMRequest subclass InterstitialAd and
 * Request, so they pass where the base types are expected. Setter-only properties export just the
 * set selector. Weak members are not retained natively, so callers must keep their own reference.
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;
using WebKit;

namespace RenviTra.Google.MobileAds {
	// @interface GADMobileAds : NSObject
	[BaseType (typeof(NSObject), Name = "GADMobileAds")]
	[DisableDefaultCtor]
	interface MobileAds {
		// +(GADMobileAds * _Nonnull)sharedInstance;
		[Static]
		[Export ("sharedInstance")]
		MobileAds SharedInstance { get; }

		// -(GADInitializationStatus * _Nonnull)initializationStatus;
		[Export ("initializationStatus")]
		GADInitializationStatus InitializationStatus { get; }

		// -(void)startWithCompletionHandler:(GADInitializationCompletionHandler _Nullable)completionHandler;
		[Export ("startWithCompletionHandler:")]
		void Start ([NullAllowed] GADInitializationCompletionHandler completionHandler);

		// -(void)disableMediationInitialization;
		[Export ("disableMediationInitialization")]
		void DisableMediationInitialization ();

		// -(void)disableSDKCrashReporting;
		[Export ("disableSDKCrashReporting")]
		void DisableSDKCrashReporting ();

		// -(void)setApplicationMuted:(BOOL)applicationMuted;
		[Export ("setApplicationMuted:")]
		bool ApplicationMuted { set; }

		// -(void)setApplicationVolume:(float)applicationVolume;
		[Export ("setApplicationVolume:")]
		float ApplicationVolume { set; }

		// -(GADAudioVideoManager * _Nullable)audioVideoManager __attribute__((warn_unused_result));
		[NullAllowed, Export ("audioVideoManager", ArgumentSemantic.Strong)]
		GADAudioVideoManager AudioVideoManager { get; }

		// -(GADVersionNumber)versionNumber __attribute__((warn_unused_result));
		[Export ("versionNumber")]
		GADVersionNumber VersionNumber { get; }

		// -(GADRequestConfiguration * _Nonnull)requestConfiguration __attribute__((warn_unused_result));
		[Export ("requestConfiguration", ArgumentSemantic.Strong)]
		RequestConfiguration RequestConfiguration { get; }

		// -(void)presentAdInspectorFromViewController:(UIViewController * _Nonnull)viewController completionHandler:(GADAdInspectorCompletionHandler _Nullable)completionHandler;
		[Export ("presentAdInspectorFromViewController:completionHandler:")]
		void PresentAdInspectorFromViewController (UIViewController viewController, [NullAllowed] GADAdInspectorCompletionHandler completionHandler);

		// -(void)registerWebView:(WKWebView * _Nonnull)webView;
		[Export ("registerWebView:")]
		void RegisterWebView (WKWebView webView);
	}

	// @interface GADInterstitialAd : GADFullScreenPresentingAd
	[BaseType (typeof(FullScreenPresentingAd), Name = "GADInterstitialAd")]
	[DisableDefaultCtor]
	interface InterstitialAd {
		// +(void)loadWithAdUnitID:(NSString * _Nonnull)adUnitId request:(GADRequest * _Nullable)request completionHandler:(GADInterstitialAdLoadCompletionHandler _Nonnull)completionHandler __attribute__((swift_attr("@available(iOS 13.0, *)")));
		[Static]
		[Async]
		[Export ("loadWithAdUnitID:request:completionHandler:")]
		void Load (string adUnitId, [NullAllowed] Request request, InterstitialAdLoadCompletionHandler completionHandler);

		/// <summary>
		/// Exports the same selector as Load above, so both reach the same Objective-C class method
		/// with the same arguments and completion delegate. Only Load carries [Async], so the
		/// generator adds a task-returning variant for Load and none for this member; code that
		/// wants to await the result must use the Load form.
		/// </summary>
		[Static]
		[Export ("loadWithAdUnitID:request:completionHandler:")]
		void LoadWithAdUnitID (string adUnitID, [NullAllowed] Request request, InterstitialAdLoadCompletionHandler completionHandler);

		// @property (readonly, copy, nonatomic) NSString * _Nonnull adUnitID;
		[Export ("adUnitID")]
		string AdUnitID { get; }

		/// <summary>
		/// Read-only binding of the responseInfo getter, exported with no setter selector.
		/// [NullAllowed] lets the generated property return null rather than treat a nil result as
		/// an error, so callers must check for null before reading response details from it.
		/// </summary>
		[NullAllowed, Export ("responseInfo")]
		GADResponseInfo ResponseInfo { get; }

		// @property (nonatomic, weak) id<GADFullScreenContentDelegate> _Nullable fullScreenContentDelegate;
		[NullAllowed, Export ("setFullScreenContentDelegate:", ArgumentSemantic.Weak)]
		IFullScreenContentDelegate Delegate { set; }

		// @property (copy, nonatomic) GADPaidEventHandler _Nullable paidEventHandler;
		[NullAllowed, Export ("setPaidEventHandler:", ArgumentSemantic.Copy)]
		GADPaidEventHandler PaidEventHandler { set; }

		// -(void)presentFromRootViewController:(UIViewController * _Nonnull)rootViewController;
		[Export ("presentFromRootViewController:")]
		void PresentFromRootViewController (UIViewController rootViewController);
	}

	// @interface GAMInterstitialAd : GADInterstitialAd
	[BaseType (typeof(InterstitialAd), Name = "GAMInterstitialAd")]
	interface GAMInterstitialAd {
		// +(void)loadWithAdManagerAdUnitID:(NSString * _Nonnull)adUnitID request:(GAMRequest * _Nullable)request completionHandler:(GAMInterstitialAdLoadCompletionHandler _Nonnull)completionHandler;
		[Static]
		[Export ("loadWithAdManagerAdUnitID:request:completionHandler:")]
		void Load (string adUnitID, [NullAllowed] GAMRequest request, GAMInterstitialAdLoadCompletionHandler completionHandler);

		// @property id<GADAppEventDelegate> _Nullable appEventDelegate;
		[Wrap ("WeakAppEventDelegate")]
		[NullAllowed]
		GADAppEventDelegate AppEventDelegate { set; }

		// @property (weak, nonatomic) id<GADAppEventDelegate> _Nullable appEventDelegate;
		[NullAllowed, Export ("setAppEventDelegate:", ArgumentSemantic.Weak)]
		NSObject WeakAppEventDelegate { set; }
	}

	// @interface GAMRequest : GADRequest
	[BaseType (typeof(Request), Name = "GAMRequest")]
	interface GAMRequest {
		// @property (copy, nonatomic) NSArray<NSString *> * _Nullable categoryExclusions;
		[NullAllowed, Export ("setCategoryExclusions:", ArgumentSemantic.Copy)]
		string [] CategoryExclusions { set; }

		// @property (copy, nonatomic) NSDictionary<NSString *,NSString *> * _Nonnull customTargeting;
		[Export ("setCustomTargeting:", ArgumentSemantic.Copy)]
		NSDictionary<NSString, NSString> CustomTargeting { set; }

		// @property (copy, nonatomic) NSString * _Nullable publisherProvidedID;
		[Export ("setPublisherProvidedID:")]
		string PublisherProvidedID { set; }
	}

	// @typedef GAMInterstitialAdLoadCompletionHandler
	delegate void GAMInterstitialAdLoadCompletionHandler (GAMInterstitialAd ad, NSError error);

	// @typedef GADInterstitialAdLoadCompletionHandler
	delegate void InterstitialAdLoadCompletionHandler (InterstitialAd ad, NSError error);

	// @protocol GAMBannerAdLoaderDelegate <GADAdLoaderDelegate>
	[Protocol, Model]
	[BaseType (typeof(NSObject))]
	interface GAMBannerAdLoaderDelegate : IAdLoaderDelegate {
		// @optional -(void)adLoader:(GADAdLoader * _Nonnull)adLoader didReceiveGAMBannerView:(GAMBannerView * _Nonnull)bannerView;
		[Export ("adLoader:didReceiveGAMBannerView:")]
		void AdLoaderDidReceiveGAMBannerView (AdLoader adLoader, GAMBannerView bannerView);

		// @optional -(void)adLoader:(GADAdLoader * _Nonnull)adLoader didFailToReceiveAdWithError:(NSError * _Nonnull)error;
		[Export ("adLoader:didFailToReceiveAdWithError:")]
		void DidFailToReceiveAd (AdLoader adLoader, NSError error);

		// @optional -(void)adLoaderDidFinishLoading:(GADAdLoader * _Nonnull)adLoader;
		[Export ("adLoaderDidFinishLoading:")]
		void DidFinishLoading (AdLoader adLoader);
	}

	// @interface GAMBannerViewOptions : GADAdLoaderOptions
	[BaseType (typeof(AdLoaderOptions), Name = "GAMBannerViewOptions")]
	interface GAMBannerViewOptions {
		// @property BOOL enableManualImpressions;
		[Export ("setEnableManualImpressions:")]
		bool EnableManualImpressions { set; }
	}
}
