/*
 * Managed binding for the native GAMBannerView class, built the same way as the search banner. Its
 * constructors send init or initWithCoder: either directly or through the superclass, then keep
 * the returned handle. Its methods forward recordImpression, resize: and setAdOptions: through
 * InvokeMethod. The properties are write-only setters that pass values to SetString, SetBool,
 * SetArray or SetWeakIndirect under their exported setter selectors. The two typed delegate
 * properties route through their weak NSObject counterparts.
 */
using Foundation;
using ObjCRuntime;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UIKit;

namespace RenviTra.Google.MobileAds 
{
	[Register("GAMBannerView", true)]
	public partial class GAMBannerView : BannerView {
		/// <summary>
		/// Looks up the native class handle by its registered Objective-C name, once, when the type
		/// is first initialized.
		/// </summary>
		static IntPtr appClass = Class.GetHandle ("GAMBannerView");

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("init")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GAMBannerView () : base(NSObjectFlag.Empty)
		{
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
		public GAMBannerView (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			// coder.Handle is read before any message is sent, so a null coder throws here.
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			}
		}

		/// <summary>
		/// Lets a managed subclass chain to this type without an init message, leaving
		/// initialization to the subclass constructor.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GAMBannerView (NSObjectFlag t) : base (t)
		{
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal GAMBannerView (NativeHandle handle) : base (handle)
		{
		}
		
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("recordImpression")]
		public virtual void RecordImpression ()
		{
			NSObject retval = this.InvokeMethod ("recordImpression");

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("resize:")]
		public virtual void Resize (AdSize size)
		{
			// The AdSize is passed as the single argument of resize:; converting it for the native
			// side is left to InvokeMethod.
			NSObject retval = this.InvokeMethod ("resize:", size);

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("setAdOptions:")]
		public virtual void SetAdOptions (AdLoaderOptions[] adOptions)
		{
			NSObject retval = this.InvokeMethod ("setAdOptions:", adOptions);

		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public new AdSizeDelegate AdSizeDelegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
				// As in the search banner, a delegate that is not an NSObject becomes null and
				// clears the weak property.
				var del = value as NSObject;
				WeakAdSizeDelegate = del;
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string AdUnitID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Export("setAdUnitID:")]
			set {
				// Write-only: the ad unit ID can be set but not read back through this type.
				SetString (value);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public GADAppEventDelegate AppEventDelegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
				var del = value as NSObject;
				// Uses the same NSObject cast as AdSizeDelegate, so an event delegate that is not
				// an NSObject is passed on as null.
				WeakAppEventDelegate = del;
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual bool EnableManualImpressions {
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Export("setEnableManualImpressions:")]
			set {
				SetBool (value);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSValue[] ValidAdSizes {
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Export("setValidAdSizes:", ArgumentSemantic.Copy)]
			set {
				// Exported with ArgumentSemantic.Copy. The NSValue entries go to SetArray as a
				// single array.
				SetArray (value);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSObject WeakAdSizeDelegate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Export("setAdSizeDelegate:", ArgumentSemantic.Weak)]
			set {
				// Weak semantics mean the native side does not keep the delegate alive, so the
				// caller must hold its own reference to it.
				SetWeakIndirect (value);
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSObject WeakAppEventDelegate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Export("setAppEventDelegate:", ArgumentSemantic.Weak)]
			set {
				// The same weak rule as WeakAdSizeDelegate applies to the app-event delegate.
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
