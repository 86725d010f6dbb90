/*
 * Managed binding for the native GADSearchBannerView class, a BannerView subclass. Its public
 * constructors create the native object with init or initWithCoder: and store the result with
 * InitializeHandle. The message goes to the object itself, or to its superclass when a managed
 * subclass is being built. The two protected constructors let subclasses and the runtime attach
 * without sending an init. The ad-size delegate is write-only and passes through the weak
 * WeakAdSizeDelegate property.
 */
using Foundation;
using ObjCRuntime;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UIKit;

namespace RenviTra.Google.MobileAds 
{
	[Register("GADSearchBannerView", true)]
	public partial class GADSearchBannerView : BannerView {
		static IntPtr appClass = Class.GetHandle ("GADSearchBannerView");

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("init")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GADSearchBannerView () : base(NSObjectFlag.Empty)
		{
			// IsDirectBinding is false while a managed subclass is being built. In that case init
			// goes to SuperHandle, so the native superclass implementation runs rather than a
			// managed override.
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GADSearchBannerView (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADSearchBannerView (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps an existing native instance by its handle and sends no init message.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal GADSearchBannerView (NativeHandle handle) : base (handle)
		{
		}
		
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public new AdSizeDelegate AdSizeDelegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
				// An implementation that is not an NSObject yields null here, so the weak property
				// is set to null rather than the call failing.
				var del = value as NSObject;
				WeakAdSizeDelegate = del;
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public new virtual NSObject WeakAdSizeDelegate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Export("setAdSizeDelegate:", ArgumentSemantic.Weak)]
			set {
				SetWeakIndirect (value);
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
