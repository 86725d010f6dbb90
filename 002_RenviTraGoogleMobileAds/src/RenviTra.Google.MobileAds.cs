using CoreGraphics;
using Foundation;
using ObjCRuntime;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UIKit;

namespace RenviTra.Google.MobileAds {
	public enum AdLoaderAdType : int {
		/// <summary>
		/// Each member is tied to the constant exported under this name, looked up in the main
		/// executable.
		/// </summary>
		[Field ("GADAdLoaderAdTypeNative", "__Internal")]
		Native = 2,
		[Field ("GADAdLoaderAdTypeGAMBanner", "__Internal")]
		GamBanner = 1,
		[Field ("GADAdLoaderAdTypeCustomNative", "__Internal")]
		CustomNative = 0,
	}

	/// <summary>
	/// Fields are marshalled in declared order, so reordering them breaks the native layout.
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct AdSize {
		public CGSize size;
		/// <summary>
		/// nuint follows the platform pointer size; on 64-bit the struct is 16 bytes of CGSize plus
		/// 8 of flags, 24 in all.
		/// </summary>
		public nuint flags;
	}

	// @interface GADRewardedInterstitialAd : NSObject <GADAdMetadataProvider, GADFullScreenPresentingAd>
	[BaseType (typeof (NSObject), Name = "GADRewardedInterstitialAd")]
	interface RewardedInterstitialAd : IGADAdMetadataProvider, IFullScreenPresentingAd {
		// -(void)loadWithAdUnitID:(NSString * _Nonnull)adUnitID request:(GADRequest * _Nonnull)request completionHandler:(GADRewardedInterstitialAdLoadCompletionHandler _Nonnull)completionHandler;
		[Static]
		[Export ("loadWithAdUnitID:request:completionHandler:")]
		void Load (string adUnitID, Request request, GADRewardedInterstitialAdLoadCompletionHandler completionHandler);

		// -(void)presentFromRootViewController:(UIViewController * _Nonnull)viewController userDidEarnRewardHandler:(GADUserDidEarnRewardHandler _Nonnull)userDidEarnRewardHandler;
		[Export ("presentFromRootViewController:userDidEarnRewardHandler:")]
		void PresentFromRootViewController (UIViewController viewController, GADUserDidEarnRewardHandler userDidEarnRewardHandler);

		// @property (nonatomic, readonly, strong) NSDictionary<NSString *,id<NSObject>> * _Nullable adMetadata;
		[Export ("adMetadata")]
		NSDictionary<NSString, NSObject> AdMetadata { get; }

		// @property (nonatomic, weak) id<GADAdMetadataDelegate> _Nullable adMetadataDelegate;
		[NullAllowed]
		[Export ("adMetadataDelegate", ArgumentSemantic.Weak)]
		NSObject WeakAdMetadataDelegate { set; }

		/// <summary>
		/// Wraps the weak setter, so the native side does not keep the delegate alive and the
		/// caller must hold a reference to it.
		/// </summary>
		[Wrap ("WeakAdMetadataDelegate")]
		[NullAllowed]
		GADAdMetadataDelegate AdMetadataDelegate { set; }

		// @property (readonly, copy, nonatomic) NSString * _Nonnull adUnitID;
		[Export ("adUnitID")]
		string AdUnitID { get; }

		// @property (nonatomic, weak) id<GADFullScreenContentDelegate> _Nullable fullScreenContentDelegate;
		[NullAllowed]
		[Export ("fullScreenContentDelegate", ArgumentSemantic.Weak)]
		IFullScreenContentDelegate Delegate { set; }

		// @property (nonatomic, copy) GADPaidEventHandler _Nullable paidEventHandler;
		[NullAllowed]
		[Export ("paidEventHandler", ArgumentSemantic.Copy)]
		GADPaidEventHandler PaidEventHandler { set; }

		// @property (readonly, nonatomic, strong) GADResponseInfo * _Nullable responseInfo;
		[NullAllowed]
		[Export ("responseInfo")]
		GADResponseInfo ResponseInfo { get; }

		// @property (readonly, nonatomic, strong) GADAdReward * _Nullable adReward;
		[NullAllowed]
		[Export ("adReward")]
		AdReward Reward { get; }

		// @property (nonatomic, copy) GADServerSideVerificationOptions * _Nullable serverSideVerificationOptions;
		[NullAllowed]
		[Export ("serverSideVerificationOptions", ArgumentSemantic.Copy)]
		ServerSideVerificationOptions ServerSideVerificationOptions { set; }
	}


	/// <summary>
	/// The ad copies these options when they are assigned, so set both strings before assigning
	/// them.
	/// </summary>
	[BaseType (typeof (NSObject), Name = "GADServerSideVerificationOptions")]
	interface ServerSideVerificationOptions : INSCopying {
		// @property (copy, nonatomic) NSString * _Nullable userIdentifier;
		[NullAllowed]
		[Export ("userIdentifier")]
		string UserIdentifier { set; }

		// @property (copy, nonatomic) NSString * _Nullable customRewardString;
		[NullAllowed]
		[Export ("customRewardString")]
		string CustomRewardString { set; }
	}
}
