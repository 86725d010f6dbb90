using System;

using AppTrackingTransparency;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds
{
	// @interface GADAppOpenAd : GADFullScreenContentDelegate
	[BaseType (typeof (FullScreenContentDelegate), Name = "GADAppOpenAd")]
	[DisableDefaultCtor]
	interface AppOpenAd
	{
		// +(void)loadWithAdUnitID:(NSString * _Nonnull)adUnitID request:(GADRequest * _Nonnull)request completionHandler:(GADAppOpenAdLoadCompletionHandler _Nonnull)completionHandler;
		[Static]
		[Export ("loadWithAdUnitID:request:completionHandler:")]
		void Load (string adUnitID, Request request, GADAppOpenAdLoadCompletionHandler completionHandler);

		// -(void)presentFromRootViewController:(UIViewController * _Nonnull)rootViewController;
		[Export ("presentFromRootViewController:")]
		void PresentFromRootViewController (UIViewController rootViewController);

		// @property (nonatomic, strong) GADPaidEventHandler _Nullable paidEventHandler;
		[NullAllowed, Export ("paidEventHandler", ArgumentSemantic.Strong)]
		GADPaidEventHandler PaidEventHandler { get; set; }

		// @property (readonly, nonatomic) GADResponseInfo * _Nullable responseInfo;
		[NullAllowed, Export ("responseInfo")]
		GADResponseInfo ResponseInfo { get; }
	}

	// @interface GADExtras : NSObject <GADAdNetworkExtras>
	[BaseType (typeof (NSObject), Name = "GADExtras")]
	[DisableDefaultCtor]
	interface Extras : IAdNetworkExtras
	{
		// -(instancetype _Nonnull)init;
		[Export ("init")]
		NativeHandle Constructor ();

		// @property (strong, nonatomic) NSDictionary * _Nullable additionalParameters;
		[NullAllowed, Export ("additionalParameters", ArgumentSemantic.Strong)]
		NSDictionary AdditionalParameters { get; set; }
	}

	[Static]
	interface Constants
	{
		// extern NSString *const _Nonnull GADCustomEventAdNetworkClassName;
		[Field ("GADCustomEventAdNetworkClassName", "__Internal")]
		NSString GADCustomEventAdNetworkClassName { get; }


		// extern NSString *const _Nonnull GADCustomEventParametersServer;
		[Field ("GADCustomEventParametersServer", "__Internal")]
		NSString GADCustomEventParametersServer { get; }


		// extern NSString *const _Nonnull GADCustomNativeAdMediaViewKey;
		[Field ("GADCustomNativeAdMediaViewKey", "__Internal")]
		NSString GADCustomNativeAdMediaViewKey { get; }


		// extern NSString *const _Nonnull GADErrorUserInfoKeyResponseInfo;
		[Field ("GADErrorUserInfoKeyResponseInfo", "__Internal")]
		NSString GADErrorUserInfoKeyResponseInfo { get; }


		// extern NSString *const _Nonnull GADGoogleAdNetworkClassName;
		[Field ("GADGoogleAdNetworkClassName", "__Internal")]
		NSString GADGoogleAdNetworkClassName { get; }


		// extern const NSInteger kGADAdSizeSmartBannerLandscape;
		[Field ("kGADAdSizeSmartBannerLandscape", "__Internal")]
		nint kGADAdSizeSmartBannerLandscape { get; }


		// extern const NSInteger kGADAdSizeSmartBannerPortrait;
		[Field ("kGADAdSizeSmartBannerPortrait", "__Internal")]
		nint kGADAdSizeSmartBannerPortrait { get; }


		// extern NSString *const _Nonnull GADNativeAdChoicesViewAsset;
		[Field ("GADNativeAdChoicesViewAsset", "__Internal")]
		NSString GADNativeAdChoicesViewAsset { get; }


		// extern NSString *const _Nonnull GADNativeAdvertiserAsset;
		[Field ("GADNativeAdvertiserAsset", "__Internal")]
		NSString GADNativeAdvertiserAsset { get; }


		// extern NSString *const _Nonnull GADNativeBodyAsset;
		[Field ("GADNativeBodyAsset", "__Internal")]
		NSString GADNativeBodyAsset { get; }


		// extern NSString *const _Nonnull GADNativeCallToActionAsset;
		[Field ("GADNativeCallToActionAsset", "__Internal")]
		NSString GADNativeCallToActionAsset { get; }


		// extern NSString *const _Nonnull GADNativeHeadlineAsset;
		[Field ("GADNativeHeadlineAsset", "__Internal")]
		NSString GADNativeHeadlineAsset { get; }


		// extern NSString *const _Nonnull GADNativeIconAsset;
		[Field ("GADNativeIconAsset", "__Internal")]
		NSString GADNativeIconAsset { get; }


		// extern NSString *const _Nonnull GADNativeImageAsset;
		[Field ("GADNativeImageAsset", "__Internal")]
		NSString GADNativeImageAsset { get; }


		// extern NSString *const _Nonnull GADNativeMediaViewAsset;
		[Field ("GADNativeMediaViewAsset", "__Internal")]
		NSString GADNativeMediaViewAsset { get; }


		// extern NSString *const _Nonnull GADNativePriceAsset;
		[Field ("GADNativePriceAsset", "__Internal")]
		NSString GADNativePriceAsset { get; }


		// extern NSString *const _Nonnull GADNativeStarRatingAsset;
		[Field ("GADNativeStarRatingAsset", "__Internal")]
		NSString GADNativeStarRatingAsset { get; }


		// extern NSString *const _Nonnull GADNativeStoreAsset;
		[Field ("GADNativeStoreAsset", "__Internal")]
		NSString GADNativeStoreAsset { get; }


		// extern NSString *const _Nonnull GoogleMobileAdsVersionString;
		[Field ("GoogleMobileAdsVersionString", "__Internal")]
		NSString GoogleMobileAdsVersionString { get; }
	}
}
