/*
 * Managed binding for the native GADMediaView, a UIView with a write-only MediaContent property
 * that forwards setMediaContent: through InvokeMethod.
 */
using System;
using System.Runtime.CompilerServices;
using Foundation;
using ObjCRuntime;
using CoreGraphics;

namespace RenviTra.Google.MobileAds 
{
	[Register("GADMediaView", true)]
	public partial class MediaView : UIKit.UIView {
		static IntPtr appClass = Class.GetHandle ("GADMediaView");

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual MediaContent MediaContent {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export("setMediaContent:", ArgumentSemantic.Assign)]
			set {
				// Declared with Assign semantics, so the view is not declared to retain the
				// content; keep a reference to it.
				NSObject retval = this.InvokeMethod ("setMediaContent:", value);

			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
	}
}
