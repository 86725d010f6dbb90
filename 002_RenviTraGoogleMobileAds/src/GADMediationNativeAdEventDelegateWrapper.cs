/*
 * Relays native-ad mediation events to a wrapped native delegate. Each exported method forwards
 * its own selector name, and any argument, to InvokeMethod inherited from BaseWrapper. The wrapper
 * keeps no state, so events may arrive in any order. The events covered are video play, pause,
 * end, mute and unmute, impression and click reports, and the full-screen present and dismiss
 * steps. The presentation-failure event is the only one that carries an argument, its NSError.
 */
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	/// <summary>
	/// Sealed and internal, so callers reach it only through IGADMediationNativeAdEventDelegate.
	/// Each member's Export name and its InvokeMethod string must stay identical. A mismatch would
	/// forward a different selector name than the one native callers used.
	/// </summary>
	internal sealed class GADMediationNativeAdEventDelegateWrapper : BaseWrapper, IGADMediationNativeAdEventDelegate
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didPlayVideo")]
		public void DidPlayVideo ()
		{
			// didPlayVideo has no colon, so no arguments follow it. The other parameterless events
			// below take this same form.
			NSObject retval = this.InvokeMethod ("didPlayVideo");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didPauseVideo")]
		public void DidPauseVideo ()
		{
			NSObject retval = this.InvokeMethod ("didPauseVideo");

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
		[Export ("didMuteVideo")]
		public void DidMuteVideo ()
		{
			NSObject retval = this.InvokeMethod ("didMuteVideo");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("didUnmuteVideo")]
		public void DidUnmuteVideo ()
		{
			NSObject retval = this.InvokeMethod ("didUnmuteVideo");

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
			// The selector ends in one colon, so exactly one argument follows it. The error is
			// passed on as received, null included.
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
