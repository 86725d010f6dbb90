/*
 * Wraps a group of Objective-C ad classes as C# NSObject subclasses: loader option objects, a
 * native ad image, a mute reason, a server configuration, query info and response info. Every
 * constructor, property and static call sends a selector to the native object or class. It uses
 * objc_msgSend when IsDirectBinding is true and objc_msgSendSuper on SuperHandle when the instance
 * belongs to a managed subclass. Each class looks up its native class once into a static
 * class_ptr. Getters wrap returned pointers through Runtime.GetNSObject, NSArray.ArrayFromHandle
 * or CFString.FromHandle. No property value is cached on the managed side, so each read asks the
 * native object again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ObjCRuntime;
using Foundation;
using SceneKit;
using CoreImage;
using CoreLocation;
using UIKit;
using CoreAnimation;
using NetworkExtension;
using Metal;
using ModelIO;
using SpriteKit;
using CoreFoundation;
using AVFoundation;
using CoreMedia;
using CoreGraphics;
using StoreKit;
using CoreData;
using MetalKit;
using System.Runtime.InteropServices;

namespace RenviTra.Google.MobileAds {
	/// <summary>
	/// Passing true to Register marks the class as a wrapper around an existing Objective-C class
	/// of the same name, so the runtime does not create a new native class for it.
	/// </summary>
	[Register ("GADMediationServerConfiguration", true)]
	public class GADMediationServerConfiguration : NSObject {

		/// <summary>
		/// Looked up once, when the type is first initialized, by the exact native class name.
		/// ClassHandle and any static class-level message share this pointer, so the string must
		/// match the native name.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADMediationServerConfiguration");

		/// <summary>
		/// The runtime uses ClassHandle to allocate instances of the right native class. Comparing
		/// it with the object's actual class is how IsDirectBinding is decided, so a managed
		/// subclass gets false here.
		/// </summary>
		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		/// <summary>
		/// The parameterless constructor passes NSObjectFlag.Empty so the base allocates the native
		/// instance from ClassHandle without initializing it. It then sends init and gives the
		/// returned pointer to InitializeHandle, which makes it this object's Handle.
		/// </summary>
		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADMediationServerConfiguration () : base (NSObjectFlag.Empty)
		{
			// True when this object is exactly the wrapped native class, so the message goes
			// straight to Handle. For a managed subclass the send goes through SuperHandle
			// instead, which reaches the native implementation without re-entering a managed
			// override of the same selector. The same two-way choice appears in every member
			// below.
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		/// <summary>
		/// Lets a derived class skip the init send here so it can run a different native
		/// initializer itself.
		/// </summary>
		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADMediationServerConfiguration (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps a native instance that already exists. Runtime.GetNSObject calls this when a
		/// pointer of this class comes back from native code, so no init message is sent.
		/// </summary>
		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADMediationServerConfiguration (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// Read-only. Each read sends credentials again and copies the returned NSArray into a new
		/// managed array of wrappers, so changing the array does not change the native list. A nil
		/// array gives null.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual GADMediationCredentials[] Credentials {
			[Preserve (Conditional = true)]
			[Export ("credentials")]
			get {
				if (IsDirectBinding) {
					return NSArray.ArrayFromHandle<GADMediationCredentials> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("credentials")));
				} else {
					return NSArray.ArrayFromHandle<GADMediationCredentials> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("credentials")));
				}
			}
		}
	}

	/// <summary>
	/// Derives from AdLoaderOptions rather than NSObject, so an instance can be passed wherever
	/// that type is accepted. Its single property is write-only.
	/// </summary>
	[Register ("GADMultipleAdsAdLoaderOptions", true)]
	public class GADMultipleAdsAdLoaderOptions : AdLoaderOptions {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADMultipleAdsAdLoaderOptions");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADMultipleAdsAdLoaderOptions () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADMultipleAdsAdLoaderOptions (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADMultipleAdsAdLoaderOptions (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// There is no getter, so a value set here cannot be read back through this wrapper. The
		/// nint is passed through unchanged at native word size, and no range check is made on the
		/// managed side.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual nint NumberOfAds {
			[Preserve (Conditional = true)]
			[Export ("setNumberOfAds:")]
			set {
				if (IsDirectBinding) {
					global::ObjCRuntime.Messaging.void_objc_msgSend_nint (this.Handle, Selector.GetHandle ("setNumberOfAds:"), value);
				} else {
					global::ObjCRuntime.Messaging.void_objc_msgSendSuper_nint (this.SuperHandle, Selector.GetHandle ("setNumberOfAds:"), value);
				}
			}
		}
	}

	/// <summary>
	/// Exposes one native string, with nothing settable from managed code.
	/// </summary>
	[Register ("GADMuteThisAdReason", true)]
	public class GADMuteThisAdReason : NSObject {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADMuteThisAdReason");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADMuteThisAdReason () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADMuteThisAdReason (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADMuteThisAdReason (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// CFString.FromHandle copies the native string into a new managed string on every read; a
		/// nil result becomes null.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string ReasonDescription {
			[Preserve (Conditional = true)]
			[Export ("reasonDescription")]
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("reasonDescription")));
				} else {
					return CFString.FromHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("reasonDescription")));
				}
			}
		}
	}

	/// <summary>
	/// Has no public parameterless constructor, so a caller must choose a swipe direction and a tap
	/// flag when creating one.
	/// </summary>
	[Register ("GADNativeAdCustomClickGestureOptions", true)]
	public class GADNativeAdCustomClickGestureOptions : AdLoaderOptions {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADNativeAdCustomClickGestureOptions");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADNativeAdCustomClickGestureOptions (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADNativeAdCustomClickGestureOptions (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// Marked as the designated initializer, so a managed subclass that adds its own
		/// constructors must chain to this one for the native object to be initialized correctly.
		/// </summary>
		[Export ("initWithSwipeGestureDirection:tapsAllowed:")]
		[DesignatedInitializer]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeAdCustomClickGestureOptions (UISwipeGestureRecognizerDirection direction, bool tapsAllowed) : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				// The direction enum is a native unsigned word, hence the cast to ulong. Its flags
				// combine bitwise: for example Right (1) | Left (2) is sent as 3.
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend_ulong_bool (this.Handle, Selector.GetHandle ("initWithSwipeGestureDirection:tapsAllowed:"), (ulong) direction, tapsAllowed), "initWithSwipeGestureDirection:tapsAllowed:");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper_ulong_bool (this.SuperHandle, Selector.GetHandle ("initWithSwipeGestureDirection:tapsAllowed:"), (ulong) direction, tapsAllowed), "initWithSwipeGestureDirection:tapsAllowed:");
			}
		}

		/// <summary>
		/// Setter only; the same ulong cast as the constructor applies, so a combined flag value
		/// reaches the native property unchanged.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual UISwipeGestureRecognizerDirection SwipeGestureDirection {
			[Preserve (Conditional = true)]
			[Export ("setSwipeGestureDirection:", ArgumentSemantic.Assign)]
			set {
				if (IsDirectBinding) {
					global::ObjCRuntime.Messaging.void_objc_msgSend_ulong (this.Handle, Selector.GetHandle ("setSwipeGestureDirection:"), (ulong) value);
				} else {
					global::ObjCRuntime.Messaging.void_objc_msgSendSuper_ulong (this.SuperHandle, Selector.GetHandle ("setSwipeGestureDirection:"), (ulong) value);
				}
			}
		}

		/// <summary>
		/// Setter only, with no way to read the current value from this wrapper. The bool is passed
		/// as-is.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual bool TapsAllowed {
			[Preserve (Conditional = true)]
			[Export ("setTapsAllowed:")]
			set {
				if (IsDirectBinding) {
					global::ObjCRuntime.Messaging.void_objc_msgSend_bool (this.Handle, Selector.GetHandle ("setTapsAllowed:"), value);
				} else {
					global::ObjCRuntime.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, Selector.GetHandle ("setTapsAllowed:"), value);
				}
			}
		}
	}

	/// <summary>
	/// Holds either an image object or an image URL with a scale, depending on which initializer
	/// created it. The three getters read those values back.
	/// </summary>
	[Register ("GADNativeAdImage", true)]
	public class GADNativeAdImage : NSObject {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADNativeAdImage");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeAdImage () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADNativeAdImage (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADNativeAdImage (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// Checks for null before touching image.Handle. A null argument therefore raises
		/// ArgumentNullException naming the parameter, not NullReferenceException.
		/// </summary>
		[Export ("initWithImage:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeAdImage (UIImage image) : base (NSObjectFlag.Empty)
		{
			if (image is null)
				throw new ArgumentNullException ("image");

			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend_intptr (this.Handle, Selector.GetHandle ("initWithImage:"), image.Handle), "initWithImage:");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper_intptr (this.SuperHandle, Selector.GetHandle ("initWithImage:"), image.Handle), "initWithImage:");
			}
		}

		/// <summary>
		/// Only the URL is checked for null; scale is sent as given, including zero or negative
		/// values.
		/// </summary>
		[Export ("initWithURL:scale:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeAdImage (NSUrl URL, NFloat scale) : base (NSObjectFlag.Empty)
		{
			if (URL is null)
				throw new ArgumentNullException ("URL");

			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend_intptr_nfloat (this.Handle, Selector.GetHandle ("initWithURL:scale:"), URL.Handle, scale), "initWithURL:scale:");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper_intptr_nfloat (this.SuperHandle, Selector.GetHandle ("initWithURL:scale:"), URL.Handle, scale), "initWithURL:scale:");
			}
		}

		/// <summary>
		/// Runtime.GetNSObject returns the live managed wrapper for the pointer if one exists,
		/// otherwise builds one through the NativeHandle constructor. A nil image gives null. The
		/// Strong semantic records that the native property retains it.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual UIImage Image {
			[Preserve (Conditional = true)]
			[Export ("image", ArgumentSemantic.Strong)]
			get {
				if (IsDirectBinding) {
					return Runtime.GetNSObject<UIImage> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("image")));
				} else {
					return Runtime.GetNSObject<UIImage> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("image")));
				}
			}
		}

		/// <summary>
		/// The Copy semantic records that the native side keeps its own copy of the URL. The
		/// returned NSUrl wraps that copy, not the object passed to the constructor.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSUrl ImageURL {
			[Preserve (Conditional = true)]
			[Export ("imageURL", ArgumentSemantic.Copy)]
			get {
				if (IsDirectBinding) {
					return Runtime.GetNSObject<NSUrl> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("imageURL")));
				} else {
					return Runtime.GetNSObject<NSUrl> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("imageURL")));
				}
			}
		}

		/// <summary>
		/// Returned directly as NFloat with no conversion. An instance made with initWithImage:
		/// reports whatever scale the native class assigns.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NFloat Scale {
			[Preserve (Conditional = true)]
			[Export ("scale")]
			get {
				if (IsDirectBinding) {
					return global::ObjCRuntime.Messaging.nfloat_objc_msgSend (this.Handle, Selector.GetHandle ("scale"));
				} else {
					return global::ObjCRuntime.Messaging.nfloat_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("scale"));
				}
			}
		}
	}

	/// <summary>
	/// Option object that controls media aspect ratio; like the other loader options, its property
	/// can be set but not read here.
	/// </summary>
	[Register ("GADNativeAdMediaAdLoaderOptions", true)]
	public class GADNativeAdMediaAdLoaderOptions : AdLoaderOptions {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADNativeAdMediaAdLoaderOptions");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeAdMediaAdLoaderOptions () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADNativeAdMediaAdLoaderOptions (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADNativeAdMediaAdLoaderOptions (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// The enum is widened to long and then narrowed to nint, the native signed word. A member
		/// whose value is 2 is sent as 2. The setter has no getter counterpart.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual GADMediaAspectRatio MediaAspectRatio {
			[Preserve (Conditional = true)]
			[Export ("setMediaAspectRatio:", ArgumentSemantic.Assign)]
			set {
				if (IsDirectBinding) {
					global::ObjCRuntime.Messaging.void_objc_msgSend_nint (this.Handle, Selector.GetHandle ("setMediaAspectRatio:"), (nint) (long) value);
				} else {
					global::ObjCRuntime.Messaging.void_objc_msgSendSuper_nint (this.SuperHandle, Selector.GetHandle ("setMediaAspectRatio:"), (nint) (long) value);
				}
			}
		}
	}

	/// <summary>
	/// Loader option for where the native ad places its choices marker; write-only like the others.
	/// </summary>
	[Register ("GADNativeAdViewAdOptions", true)]
	public class GADNativeAdViewAdOptions : AdLoaderOptions {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADNativeAdViewAdOptions");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeAdViewAdOptions () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADNativeAdViewAdOptions (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADNativeAdViewAdOptions (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// Uses the same (nint)(long) conversion as MediaAspectRatio. No check is made that the
		/// value is a defined member of the enum, so any integer cast to it is forwarded.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual GADAdChoicesPosition PreferredAdChoicesPosition {
			[Preserve (Conditional = true)]
			[Export ("setPreferredAdChoicesPosition:", ArgumentSemantic.Assign)]
			set {
				if (IsDirectBinding) {
					global::ObjCRuntime.Messaging.void_objc_msgSend_nint (this.Handle, Selector.GetHandle ("setPreferredAdChoicesPosition:"), (nint) (long) value);
				} else {
					global::ObjCRuntime.Messaging.void_objc_msgSendSuper_nint (this.SuperHandle, Selector.GetHandle ("setPreferredAdChoicesPosition:"), (nint) (long) value);
				}
			}
		}
	}

	/// <summary>
	/// Loader option carrying one flag; setting it is the only interaction this wrapper offers.
	/// </summary>
	[Register ("GADNativeMuteThisAdLoaderOptions", true)]
	public class GADNativeMuteThisAdLoaderOptions : AdLoaderOptions {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADNativeMuteThisAdLoaderOptions");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADNativeMuteThisAdLoaderOptions () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADNativeMuteThisAdLoaderOptions (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADNativeMuteThisAdLoaderOptions (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// Setter only; the bool goes to the native property unchanged.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual bool CustomMuteThisAdRequested {
			[Preserve (Conditional = true)]
			[Export ("setCustomMuteThisAdRequested:")]
			set {
				if (IsDirectBinding) {
					global::ObjCRuntime.Messaging.void_objc_msgSend_bool (this.Handle, Selector.GetHandle ("setCustomMuteThisAdRequested:"), value);
				} else {
					global::ObjCRuntime.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, Selector.GetHandle ("setCustomMuteThisAdRequested:"), value);
				}
			}
		}
	}

	/// <summary>
	/// Builds query info asynchronously through class-level calls and exposes the resulting query
	/// string on the instance.
	/// </summary>
	[Register ("GADQueryInfo", true)]
	public class GADQueryInfo : NSObject {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADQueryInfo");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADQueryInfo () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADQueryInfo (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADQueryInfo (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// The message goes to class_ptr, not to an instance, because the selector is a native
		/// class method. Results arrive only through completionHandler, after this method may
		/// already have returned.
		/// </summary>
		[Export ("createQueryInfoWithRequest:adFormat:completionHandler:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe static void CreateQueryInfo (Request? request, GADAdFormat adFormat, GADQueryInfoCreationCompletionHandler completionHandler)
		{
			// The handler is required because it is wrapped in a native block; no block can be
			// built from a null delegate.
			if (completionHandler is null)
				throw new ArgumentNullException ("completionHandler");
			// The block literal lives on the stack for this call only. SetupBlockUnsafe stores the
			// trampoline, which turns native callback arguments back into managed values, together
			// with the delegate it invokes.
			var block_completionHandler = new BlockLiteral ();
			block_completionHandler.SetupBlockUnsafe (global::ObjCRuntime.Trampolines.SDGADQueryInfoCreationCompletionHandler.Handler, completionHandler);
			// The block is passed by address (&), which is why the method is unsafe. Under
			// Objective-C block rules, native code that calls it later must copy it first.
			try {
				global::ObjCRuntime.Messaging.void_objc_msgSend_IntPtr_nint_BlockLiteral (class_ptr, Selector.GetHandle ("createQueryInfoWithRequest:adFormat:completionHandler:"), request.GetHandle (), (nint) (long) adFormat, &block_completionHandler);
			} finally {
				// Runs whether the send returns or throws, releasing the literal's reference to
				// the delegate so it is not kept alive by this frame.
				block_completionHandler.CleanupBlock ();
			}
		}

		/// <summary>
		/// Same as the overload above, but also sends an ad unit identifier string to the native
		/// class method.
		/// </summary>
		[Export ("createQueryInfoWithRequest:adFormat:adUnitID:completionHandler:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe static void CreateQueryInfo (Request? request, GADAdFormat adFormat, string adUnitID, GADQueryInfoCreationCompletionHandler completionHandler)
		{
			if (completionHandler is null)
				throw new ArgumentNullException ("completionHandler");
			var block_completionHandler = new BlockLiteral ();
			block_completionHandler.SetupBlockUnsafe (global::ObjCRuntime.Trampolines.SDGADQueryInfoCreationCompletionHandler.Handler, completionHandler);
			// Creates a native NSString from the managed one; a null adUnitID gives a null
			// pointer, so nil is sent for it.
			var nsstr_adUnitID = NSString.CreateNative (adUnitID);
			try {
				// Argument order must match the selector's parts: request, format, ad unit string,
				// then the block.
				global::ObjCRuntime.Messaging.void_objc_msgSend_IntPtr_nint_IntPtr_BlockLiteral (class_ptr, Selector.GetHandle ("createQueryInfoWithRequest:adFormat:adUnitID:completionHandler:"), request.GetHandle (), (nint) (long) adFormat, nsstr_adUnitID, &block_completionHandler);
			} finally {
				// Both native resources made for this call are released in the finally block, even
				// if the send throws. The string is released first and the block cleaned up
				// second.
				NSString.ReleaseNative (nsstr_adUnitID);
				block_completionHandler.CleanupBlock ();
			}
		}

		/// <summary>
		/// Read-only string from the native object; each read copies it anew, and a nil query
		/// becomes null.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string Query {
			[Preserve (Conditional = true)]
			[Export ("query")]
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("query")));
				} else {
					return CFString.FromHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("query")));
				}
			}
		}
	}

	/// <summary>
	/// Read-only view of what a native ad response reported. Each getter wraps the native value
	/// when called, and none of them stores it.
	/// </summary>
	[Register ("GADResponseInfo", true)]
	public class GADResponseInfo : NSObject {

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADResponseInfo");

		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}

		[Preserve (Conditional = true)]
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe GADResponseInfo () : base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADResponseInfo (NSObjectFlag t) : base (t)
		{
		}

		[Preserve (Conditional = true)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADResponseInfo (NativeHandle handle) : base (handle)
		{
		}

		/// <summary>
		/// Copied into a new managed array of wrappers on each read. Two reads give two distinct
		/// arrays, though their elements may be the same wrapper objects.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual GADAdNetworkResponseInfo[] AdNetworkInfoArray {
			[Preserve (Conditional = true)]
			[Export ("adNetworkInfoArray")]
			get {
				if (IsDirectBinding) {
					return NSArray.ArrayFromHandle<GADAdNetworkResponseInfo> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("adNetworkInfoArray")));
				} else {
					return NSArray.ArrayFromHandle<GADAdNetworkResponseInfo> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("adNetworkInfoArray")));
				}
			}
		}

		/// <summary>
		/// Wrapped as a generic NSDictionary keyed by NSString. Values stay NSObject, so a caller
		/// must cast them to the concrete type it expects.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSDictionary<NSString, NSObject> DictionaryRepresentation {
			[Preserve (Conditional = true)]
			[Export ("dictionaryRepresentation")]
			get {
				if (IsDirectBinding) {
					return Runtime.GetNSObject<NSDictionary<NSString, NSObject>> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("dictionaryRepresentation")));
				} else {
					return Runtime.GetNSObject<NSDictionary<NSString, NSObject>> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("dictionaryRepresentation")));
				}
			}
		}

		/// <summary>
		/// Wrapped in the same way as DictionaryRepresentation, through Runtime.GetNSObject; a nil
		/// dictionary gives null.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSDictionary<NSString, NSObject> ExtrasDictionary {
			[Preserve (Conditional = true)]
			[Export ("extrasDictionary")]
			get {
				if (IsDirectBinding) {
					return Runtime.GetNSObject<NSDictionary<NSString, NSObject>> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("extrasDictionary")));
				} else {
					return Runtime.GetNSObject<NSDictionary<NSString, NSObject>> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("extrasDictionary")));
				}
			}
		}

		/// <summary>
		/// Returns the single network entry the native side marks as loaded, wrapped through
		/// GetNSObject. It is null when the native property is nil.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual GADAdNetworkResponseInfo LoadedAdNetworkResponseInfo {
			[Preserve (Conditional = true)]
			[Export ("loadedAdNetworkResponseInfo")]
			get {
				if (IsDirectBinding) {
					return Runtime.GetNSObject<GADAdNetworkResponseInfo> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("loadedAdNetworkResponseInfo")));
				} else {
					return Runtime.GetNSObject<GADAdNetworkResponseInfo> (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("loadedAdNetworkResponseInfo")));
				}
			}
		}

		/// <summary>
		/// Copied into a managed string on each read by CFString.FromHandle; a nil identifier gives
		/// null.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual string ResponseIdentifier {
			[Preserve (Conditional = true)]
			[Export ("responseIdentifier")]
			get {
				if (IsDirectBinding) {
					return CFString.FromHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("responseIdentifier")));
				} else {
					return CFString.FromHandle (global::ObjCRuntime.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("responseIdentifier")));
				}
			}
		}
	}
}
