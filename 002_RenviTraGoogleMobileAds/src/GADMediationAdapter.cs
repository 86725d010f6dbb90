using System.Diagnostics.CodeAnalysis;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	// @protocol GADMediationAdapter <NSObject>
	[Protocol]
	interface GADMediationAdapter {
		// @optional -(void)loadRewardedInterstitialAdForAdConfiguration:(GADMediationRewardedAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationRewardedAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadRewardedInterstitialAdForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadRewardedInterstitialAd (GADMediationRewardedAdConfiguration adConfiguration, GADMediationRewardedLoadCompletionHandler completionHandler);

		// @optional -(void)loadRewardedAdForAdConfiguration:(GADMediationRewardedAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationRewardedAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadRewardedAdForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadRewardedAd (GADMediationRewardedAdConfiguration adConfiguration, GADMediationRewardedLoadCompletionHandler completionHandler);

		// @optional -(void)loadNativeAdForAdConfiguration:(GADMediationNativeAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationNativeAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadNativeAdForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadNativeAd (GADMediationNativeAdConfiguration adConfiguration, GADMediationNativeLoadCompletionHandler completionHandler);

		// @optional -(void)loadInterstitialForAdConfiguration:(GADMediationInterstitialAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationInterstitialAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadInterstitialForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadInterstitialForAdConfiguration (GADMediationInterstitialAdConfiguration adConfiguration, GADMediationInterstitialLoadCompletionHandler completionHandler);

		// @optional -(void)loadInterscrollerAdForAdConfiguration:(GADMediationAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationInterscrollerAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadInterscrollerAdForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadInterscrollerAdForAdConfiguration (GADMediationBannerAdConfiguration adConfiguration, GADMediationInterscrollerAdLoadCompletionHandler completionHandler);

		// @optional -(void)loadBannerForAdConfiguration:(GADMediationBannerAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationBannerAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadBannerForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadBanner (GADMediationBannerAdConfiguration adConfiguration, GADMediationBannerLoadCompletionHandler completionHandler);

		// @optional -(void)loadAppOpenAdForAdConfiguration:(GADMediationAppOpenAdConfiguration * _Nonnull)adConfiguration completionHandler:(void (^ _Nonnull)(id<GADMediationAppOpenAd> _Nullable, NSError * _Nullable))completionHandler;
		[Export ("loadAppOpenAdForAdConfiguration:completionHandler:", ArgumentSemantic.None)]
		void LoadAppOpenAd (GADMediationAppOpenAdConfiguration adConfiguration, GADMediationAppOpenLoadCompletionHandler completionHandler);

		// @optional +(void)setUpWithConfiguration:(GADMediationServerConfiguration * _Nonnull)configuration completionHandler:(void (^ _Nonnull)(NSError * _Nullable))completionHandler;
		[Static]
		[Export ("setUpWithConfiguration:completionHandler:", ArgumentSemantic.None)]
		void SetUp (GADMediationServerConfiguration configuration, GADMediationAdapterSetUpCompletionBlock completionHandler);

		// @required @property (readonly, retain, nonatomic, class) Class<GADAdNetworkExtras> _Nonnull networkExtrasClass __attribute__((iOSAvailable(14.0)));
		[Static]
		[Abstract]
		[Export ("networkExtrasClass", ArgumentSemantic.None)]
		AdNetworkExtras NetworkExtrasClass { get; }

		// @required @property (readonly, nonatomic, class) GADVersionNumber adSDKVersion;
		[Static]
		[Abstract]
		[Export ("adSDKVersion")]
		GADVersionNumber AdSDKVersion { get; }

		// @required @property (readonly, nonatomic, class) GADVersionNumber adapterVersion;
		[Static]
		[Abstract]
		[Export ("adapterVersion")]
		GADVersionNumber AdapterVersion { get; }
	}

	// @interface GADMediationAdConfiguration : NSObject
	[BaseType (typeof(NSObject), Name = "GADMediationAdConfiguration")]
	public partial class GADMediationAdConfiguration : NSObject {
		// @property (readonly, nonatomic) BOOL isTestRequest;
		[Export ("isTestRequest")]
		bool IsTestRequest { get; }

		// @property (readonly, retain, nonatomic) GADAdNetworkExtras * _Nullable extras;
		[NullAllowed, Export ("extras", ArgumentSemantic.Retain)]
		AdNetworkExtras Extras { get; }

		// @property (readonly, retain, nonatomic) GADMediationCredentials * _Nonnull credentials;
		[Export ("credentials", ArgumentSemantic.Retain)]
		GADMediationCredentials Credentials { get; }

		// @property (readonly, nullable, retain, nonatomic) UIViewController * topViewController __attribute__((iOSAvailable(7.0)));
		[NullAllowed, Export ("topViewController", ArgumentSemantic.Retain)]
		UIViewController TopViewController { get; }

		// @property (readonly, nonatomic) NSData * _Nullable watermark;
		[NullAllowed, Export ("watermark")]
		NSData Watermark { get; }

		// @property (readonly, nonatomic) NSString * _Nullable bidResponse;
		[NullAllowed, Export ("bidResponse")]
		string BidResponse { get; }
	}

	// @protocol GADMediationAdEventDelegate <NSObject>
	[BaseType (typeof(NSObject))]
	[Model]
	[Protocol]
	public interface GADMediationAdEventDelegate {
		// @required -(void)reportImpression;
		[Abstract]
		[Export ("reportImpression")]
		void ReportImpression ();

		// @required -(void)reportClick;
		[Abstract]
		[Export ("reportClick")]
		void ReportClick ();

		// @required -(void)willPresentFullScreenView;
		[Abstract]
		[Export ("willPresentFullScreenView")]
		void WillPresentFullScreenView ();

		// @required -(void)didFailToPresentWithError:(NSError * _Nonnull)error;
		[Abstract]
		[Export ("didFailToPresentWithError:")]
		void DidFailToPresent (NSError error);

		// @required -(void)willDismissFullScreenView;
		[Abstract]
		[Export ("willDismissFullScreenView")]
		void WillDismissFullScreenView ();

		// @required -(void)didDismissFullScreenView;
		[Abstract]
		[Export ("didDismissFullScreenView")]
		void DidDismissFullScreenView ();
	}
}
