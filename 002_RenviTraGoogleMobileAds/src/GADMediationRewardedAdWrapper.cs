/*
 * Two stateless wrappers for rewarded-ad mediation. One forwards a present request that carries a
 * UIViewController; the other relays rewarded-ad lifecycle events. Each exported method passes its
 * own selector name and arguments straight to InvokeMethod from BaseWrapper and keeps nothing
 * between calls. The event wrapper repeats the native-ad wrapper's impression, click, full-screen
 * and video-end paths and adds reward and video-start events.
 */
using Foundation;
using ObjCRuntime;
using System.Runtime.CompilerServices;
using UIKit;

namespace RenviTra.Google.MobileAds {
	/// <summary>
	/// Sealed and internal, exposed only as IGADMediationRewardedAd. Its single member forwards
	/// presentation requests.
	/// </summary>
	internal sealed class GADMediationRewardedAdWrapper : BaseWrapper, IGADMediationRewardedAd
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("presentFromViewController:")]
		public void PresentFromViewController (UIViewController viewController)
		{
			// One colon in the selector means one argument. The view controller is forwarded as
			// given, and this wrapper makes no checks of its own on it.
			NSObject retval = this.InvokeMethod ("presentFromViewController:", viewController);

		}

	}

	/// <summary>
	/// Event side of the rewarded ad. Every member forwards a parameterless selector except
	/// DidFailToPresent, which forwards its NSError.
	/// </summary>
	internal sealed class GADMediationRewardedAdEventDelegateWrapper : BaseWrapper, IGADMediationRewardedAdEventDelegate
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didRewardUser")]
		public void DidRewardUser ()
		{
			// The reward event carries no arguments, so nothing about the reward itself passes
			// through this wrapper.
			NSObject retval = this.InvokeMethod ("didRewardUser");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didStartVideo")]
		public void DidStartVideo ()
		{
			NSObject retval = this.InvokeMethod ("didStartVideo");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didEndVideo")]
		public void DidEndVideo ()
		{
			NSObject retval = this.InvokeMethod ("didEndVideo");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("reportImpression")]
		public void ReportImpression ()
		{
			NSObject retval = this.InvokeMethod ("reportImpression");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("reportClick")]
		public void ReportClick ()
		{
			NSObject retval = this.InvokeMethod ("reportClick");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("willPresentFullScreenView")]
		public void WillPresentFullScreenView ()
		{
			NSObject retval = this.InvokeMethod ("willPresentFullScreenView");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didFailToPresentWithError:")]
		public void DidFailToPresent (NSError error)
		{
			// Same one-colon, one-argument shape as the native-ad failure event; the error goes on
			// as received.
			NSObject retval = this.InvokeMethod ("didFailToPresentWithError:", error);

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("willDismissFullScreenView")]
		public void WillDismissFullScreenView ()
		{
			NSObject retval = this.InvokeMethod ("willDismissFullScreenView");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didDismissFullScreenView")]
		public void DidDismissFullScreenView ()
		{
			NSObject retval = this.InvokeMethod ("didDismissFullScreenView");

		}

	}
}
