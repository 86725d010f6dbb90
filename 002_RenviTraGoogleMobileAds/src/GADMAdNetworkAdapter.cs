using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	// @protocol GADMAdNetworkAdapter <NSObject>
	[Protocol]
	interface GADMAdNetworkAdapter
	{
		// @optional @property (readonly) BOOL handlesUserImpressions;
		[Export ("handlesUserImpressions")]
		bool HandlesUserImpressions { get; }

		// @required +(Class _Nullable)networkExtrasClass;
		[Static]
		[Abstract]
		[Export ("networkExtrasClass")]
		[NullAllowed]
		AdNetworkExtras NetworkExtrasClass { get; }

		// @required & static -(NSString * _Nonnull)adapterVersion;
		[Export ("adapterVersion")]
		[Static]
		[Abstract]
		string AdapterVersion { get; }

		// @optional -(void)changeAdSizeTo:(GADAdSize)adSize;
		[Export ("changeAdSizeTo:")]
		void ChangeAdSize (AdSize adSize);

		// @optional -(void)getNativeAdWithAdTypes:(NSArray<NSString *> * _Nullable)adTypes options:(NSArray<GADAdLoaderOptions *> * _Nullable)options;
		[Export ("getNativeAdWithAdTypes:options:")]
		void GetNativeAd ([NullAllowed] string[] adTypes, [NullAllowed] AdLoaderOptions[] options);

		// @optional @property (readonly) BOOL handlesUserClicks;
		[Export ("handlesUserClicks")]
		bool HandlesUserClicks { get; }

		// @required -(void)stopBeingDelegate;
		[Abstract]
		[Export ("stopBeingDelegate")]
		void StopBeingDelegate ();

		// @required -(void)getInterstitial;
		[Abstract]
		[Export ("getInterstitial")]
		void GetInterstitial ();


		// @required -(void)presentInterstitialFromRootViewController:(UIViewController * _Nullable)rootViewController;
		[Abstract]
		[Export ("presentInterstitialFromRootViewController:")]
		void PresentInterstitialFromRootViewController (UIViewController rootViewController);

		// @required -(void)getBannerWithSize:(GADAdSize)adSize;
		[Abstract]
		[Export ("getBannerWithSize:")]
		void GetBanner (AdSize adSize);


	}
}
