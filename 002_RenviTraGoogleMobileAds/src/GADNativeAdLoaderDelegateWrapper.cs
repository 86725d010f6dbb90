/*
 * Two stateless delegate wrappers for native ad loading. The first reports a loaded native ad, or
 * a load failure, for an AdLoader. The second reports unconfirmed clicks on a native ad's assets
 * and the cancellation of such clicks. Each method forwards its selector and all its arguments, in
 * parameter order, to InvokeMethod from BaseWrapper.
 */
using Foundation;
using ObjCRuntime;
using System.Runtime.CompilerServices;
using UIKit;

namespace RenviTra.Google.MobileAds 
{
	internal sealed class NativeAdLoaderDelegateWrapper : BaseWrapper, INativeAdLoaderDelegate
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("adLoader:didReceiveNativeAd:")]
		public void AdLoaderDidReceiveNativeAd (AdLoader adLoader, NativeAd nativeAd)
		{
			// The selector has two colons and takes two arguments: the loader comes first, then
			// the ad, matching the parameter order.
			NSObject retval = this.InvokeMethod ("adLoader:didReceiveNativeAd:", adLoader, nativeAd);

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("adLoader:didFailToReceiveAdWithError:")]
		public void DidFailToReceiveAd (AdLoader adLoader, NSError error)
		{
			NSObject retval = this.InvokeMethod ("adLoader:didFailToReceiveAdWithError:", adLoader, error);

		}
	}

	internal sealed class NativeAdUnconfirmedClickDelegateWrapper : BaseWrapper, INativeAdUnconfirmedClickDelegate
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("nativeAd:didReceiveUnconfirmedClickOnAssetID:")]
		public void DidReceiveUnconfirmedClick (NativeAd nativeAd, string assetId)
		{
			// The asset ID is passed as a managed string after the ad, in selector order.
			NSObject retval = this.InvokeMethod ("nativeAd:didReceiveUnconfirmedClickOnAssetID:", nativeAd, assetId);

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("nativeAdDidCancelUnconfirmedClick:")]
		public void DidCancelUnconfirmedClick (NativeAd nativeAd)
		{
			NSObject retval = this.InvokeMethod ("nativeAdDidCancelUnconfirmedClick:", nativeAd);

		}
	}
}
