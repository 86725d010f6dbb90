/*
 * Stateless delegate wrapper for an AdLoader that returns GAMBannerView banners. The
 * received-banner and failure events each forward their selector, with the loader and the second
 * argument, to InvokeMethod from BaseWrapper. validBannerSizesForAdLoader: is answered locally and
 * is not forwarded.
 */
using Foundation;
using ObjCRuntime;
using System.Runtime.CompilerServices;
using UIKit;

namespace RenviTra.Google.MobileAds 
{
	internal sealed class GAMBannerAdLoaderDelegateWrapper : BaseWrapper, IGAMBannerAdLoaderDelegate
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("adLoader:didReceiveGAMBannerView:")]
		public void AdLoaderDidReceiveGAMBannerView (AdLoader adLoader, GAMBannerView bannerView)
		{
			// The loader goes first and the banner second, in selector order.
			NSObject retval = this.InvokeMethod ("adLoader:didReceiveGAMBannerView:", adLoader, bannerView);

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("adLoader:didFailToReceiveAdWithError:")]
		public void DidFailToReceiveAd (AdLoader adLoader, NSError error)
		{
			NSObject retval = this.InvokeMethod ("adLoader:didFailToReceiveAdWithError:", adLoader, error);

		}

		[Export ("validBannerSizesForAdLoader:")]
		public NSValue [] ValidBannerSizes (AdLoader adLoader) => null;
	}
}
