// Stand-in for the binding's types that its files use and the first commit defines nowhere (the
// generated code of definitions it lacks), each written from its callers in src/: protocol
// interfaces, block types, and classes with the members src/ calls or hides only. The block types
// take their signatures from the trampolines in src/ObjCRuntime/TrampolineDefinitions.cs.
using System;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	// The protocol interfaces of the definitions of the same name without the I in src/. They carry
	// no members: the wrappers in src/ that implement them lack some of the definitions' members.
	public interface IGADMAdNetworkAdapter : INativeObject, IDisposable {}
	public interface IGADMediationAdEventDelegate : INativeObject, IDisposable {}
	public interface IGADMediationAdapter : INativeObject, IDisposable {}
	public interface IGADMediationAdRequest : INativeObject, IDisposable {}
	public interface IGADMediationAppOpenAd : INativeObject, IDisposable {}
	public interface IGADMediationAppOpenAdEventDelegate : INativeObject, IDisposable {}
	public interface IGADMediationBannerAd : INativeObject, IDisposable {}
	public interface IGADMediationBannerAdEventDelegate : INativeObject, IDisposable {}
	public interface IGADMediationInterscrollerAd : INativeObject, IDisposable {}
	public interface IGADMediationInterstitialAd : INativeObject, IDisposable {}
	public interface IGADMediationInterstitialAdEventDelegate : INativeObject, IDisposable {}
	public interface IGADMediationNativeAdEventDelegate : INativeObject, IDisposable {}
	public interface IGADMediationRewardedAd : INativeObject, IDisposable {}
	public interface IGADMediationRewardedAdEventDelegate : INativeObject, IDisposable {}
	public interface IGADCustomEventInterstitialDelegate : INativeObject, IDisposable {}
	public interface IGADCustomEventNativeAd : INativeObject, IDisposable {}
	public interface IGADCustomEventNativeAdDelegate : INativeObject, IDisposable {}

	// Protocol interfaces with no definition in src/.
	public interface IAdLoaderDelegate : INativeObject, IDisposable {}
	public interface IGADMAdNetworkConnector : INativeObject, IDisposable {}
	public interface IGADMediationAd : INativeObject, IDisposable {}
	public interface INativeAdLoaderDelegate : INativeObject, IDisposable {}
	public interface INativeAdUnconfirmedClickDelegate : INativeObject, IDisposable {}
	public interface IFullScreenContentDelegate : INativeObject, IDisposable {}
	public interface IFullScreenPresentingAd : INativeObject, IDisposable {}
	public interface IGADAdMetadataProvider : INativeObject, IDisposable {}
	public interface IAdNetworkExtras : INativeObject, IDisposable {}

	// Protocols that definitions in src/ extend.
	public interface GADMediationAd {}
	public interface GADMediatedUnifiedNativeAd {}

	// Block types.
	public delegate void GADInitializationCompletionHandler (GADInitializationStatus status);
	public delegate void GADAdInspectorCompletionHandler (NSError error);
	delegate void GADAppOpenAdLoadCompletionHandler (GADAppOpenAd appOpenAd, NSError error);
	public delegate void GADPaidEventHandler (GADAdValue value);
	public delegate void GADQueryInfoCreationCompletionHandler (GADQueryInfo queryInfo, NSError error);
	public delegate void GADRTBSignalCompletionHandler (string signals, NSError error);
	public delegate void GADRewardedAdLoadCompletionHandler (GADRewardedAd rewardedAd, NSError error);
	delegate void GADRewardedInterstitialAdLoadCompletionHandler (RewardedInterstitialAd rewardedInterstitialAd, NSError error);
	public delegate void GADUserDidEarnRewardHandler ();
	public delegate void GADNativeAdCustomClickHandler (string assetID);
	public delegate void GADMediationAdapterSetUpCompletionBlock (NSError error);
	delegate NSObject GADMediationAppOpenLoadCompletionHandler (GADMediationAppOpenAd ad, NSError error);
	delegate NSObject GADMediationBannerLoadCompletionHandler (GADMediationBannerAd ad, NSError error);
	delegate NSObject GADMediationInterscrollerAdLoadCompletionHandler (GADMediationInterscrollerAd ad, NSError error);
	delegate NSObject GADMediationInterstitialLoadCompletionHandler (GADMediationInterstitialAd ad, NSError error);
	delegate NSObject GADMediationNativeLoadCompletionHandler (GADMediationNativeAd ad, NSError error);
	delegate NSObject GADMediationRewardedLoadCompletionHandler (GADMediationRewardedAd ad, NSError error);

	// Classes.
	public class AdLoader : NSObject {}
	public class AdNetworkExtras : NSObject {}
	public class AdReward : NSObject {}
	public class AdSizeDelegate : NSObject {}
	public class FullScreenContentDelegate : NSObject {}
	public class FullScreenPresentingAd : NSObject {}
	public class GADAdapterStatus : NSObject {}
	public class GADAdMetadataDelegate : NSObject {}
	public class GADAdNetworkResponseInfo : NSObject {}
	public class GADAdValue : NSObject {}
	public class GADAppEventDelegate : NSObject {}
	public class GADAudioVideoManager : NSObject {}
	public class GADCustomEventBannerDelegate : NSObject {}
	public class GADCustomEventInterstitial : NSObject {}
	public class GADRewardedAd : NSObject {}
	public class MediaContent : NSObject {}
	public class NativeAd : NSObject {}
	public class Request : NSObject {}
	public class RequestConfiguration : NSObject {}

	public class AdLoaderOptions : NSObject {
		public AdLoaderOptions () {}
		protected AdLoaderOptions (NSObjectFlag t) : base (t) {}
		protected internal AdLoaderOptions (NativeHandle handle) : base (handle) {}
	}

	// The definition GADMediationAdConfiguration (src/GADMediationAdapter.cs) is built as the class
	// that the configuration classes in src/ derive from; these are its base constructors.
	public partial class GADMediationAdConfiguration {
		public GADMediationAdConfiguration () {}
		protected GADMediationAdConfiguration (NSObjectFlag t) : base (t) {}
		protected internal GADMediationAdConfiguration (NativeHandle handle) : base (handle) {}
	}

	public class BannerView : UIView {
		public BannerView () {}
		protected BannerView (NSObjectFlag t) : base (t) {}
		protected internal BannerView (NativeHandle handle) : base (handle) {}

		// The banner views in src/ hide these with their own.
		public AdSizeDelegate AdSizeDelegate {
			set { WeakAdSizeDelegate = value; }
		}

		public virtual NSObject WeakAdSizeDelegate {
			set { SetWeakIndirect (value); }
		}
	}

	public struct GADVersionNumber {}

	public enum GADAdFormat : long {}
	public enum GADMediaAspectRatio : long {}
	public enum GADAdChoicesPosition : long {}
}
