/*
 * Binds Objective-C protocols of the Google Mobile Ads SDK into C#, so managed classes can receive
 * native callbacks by selector. Each of the three protocols appears as an interface. Its members
 * carry [Export] selectors, and the [ProtocolMember] attributes above it list every selector, its
 * parameter types and whether it is required. Concrete NSObject classes implement these
 * interfaces. GADAudioVideoManagerDelegate is a [Model] base whose empty virtual callbacks
 * subclasses override. GADCustomEventBanner wraps a native class found through its class handle.
 * Static constructors name the callbacks in [DynamicDependency] attributes, so trimming keeps
 * members that only native code reaches.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds {
	// @protocol GADAudioVideoManagerDelegate <NSObject>
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "AudioVideoManagerDidStopPlayingAudio", Selector = "audioVideoManagerDidStopPlayingAudio:", ParameterType = new Type [] { typeof (GADAudioVideoManager) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "AudioVideoManagerDidPauseAllVideo", Selector = "audioVideoManagerDidPauseAllVideo:", ParameterType = new Type [] { typeof (GADAudioVideoManager) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "AudioVideoManagerWillPlayAudio", Selector = "audioVideoManagerWillPlayAudio:", ParameterType = new Type [] { typeof (GADAudioVideoManager) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "AudioVideoManagerWillPlayVideo", Selector = "audioVideoManagerWillPlayVideo:", ParameterType = new Type [] { typeof (GADAudioVideoManager) }, ParameterByRef = new bool [] { false })]
	public interface IGADAudioVideoManagerDelegate : INativeObject, IDisposable {
		// The default interface body does nothing, so an implementer may leave out this callback
		// and still satisfy the interface. [OptionalMember] matches IsRequired = false in the
		// attribute list above the interface.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("audioVideoManagerWillPlayVideo:")]
		[OptionalMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void AudioVideoManagerWillPlayVideo (GADAudioVideoManager audioVideoManager) {}

		// Static form of the callback that receives the delegate explicitly as This instead of
		// through an instance call. Each callback below has the same pair of instance member and
		// static This helper.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _AudioVideoManagerWillPlayVideo (IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		// The selector audioVideoManagerDidPauseAllVideo: ends in one colon, matching its single
		// GADAudioVideoManager argument. The C# name can change freely, but the selector string
		// must stay identical to the native protocol's, or native dispatch will not find this
		// method.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[OptionalMember]
		[Export ("audioVideoManagerDidPauseAllVideo:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void AudioVideoManagerDidPauseAllVideo (GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _AudioVideoManagerDidPauseAllVideo (IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[OptionalMember]
		[Export ("audioVideoManagerWillPlayAudio:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void AudioVideoManagerWillPlayAudio (GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _AudioVideoManagerWillPlayAudio (IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		// Same shape as the other three optional callbacks: one GADAudioVideoManager argument, an
		// [Export] selector with a single colon, and an empty default body.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[OptionalMember]
		[Export ("audioVideoManagerDidStopPlayingAudio:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void AudioVideoManagerDidStopPlayingAudio (GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _AudioVideoManagerDidStopPlayingAudio (IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		// Each string must match a member's signature exactly, including fully qualified parameter
		// type names such as RenviTra.Google.MobileAds.GADAudioVideoManager. If a method is
		// renamed or its parameters change, the string has to follow, or the trimmer may remove a
		// method that only native code calls by selector.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[DynamicDependency ("AudioVideoManagerDidPauseAllVideo(RenviTra.Google.MobileAds.GADAudioVideoManager)")]
		[DynamicDependency ("AudioVideoManagerDidStopPlayingAudio(RenviTra.Google.MobileAds.GADAudioVideoManager)")]
		[DynamicDependency ("AudioVideoManagerWillPlayAudio(RenviTra.Google.MobileAds.GADAudioVideoManager)")]
		[DynamicDependency ("AudioVideoManagerWillPlayVideo(RenviTra.Google.MobileAds.GADAudioVideoManager)")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static IGADAudioVideoManagerDelegate () {}
	}

	/// <summary>
	/// Extension methods with the same names and parameters as the four optional callbacks. Code
	/// that holds only an IGADAudioVideoManagerDelegate reference can call any of them with
	/// instance syntax, and each receives the target as This.
	/// </summary>
	public static class GADAudioVideoManagerDelegate_Extensions {

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void AudioVideoManagerWillPlayVideo (this IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void AudioVideoManagerDidPauseAllVideo (this IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void AudioVideoManagerWillPlayAudio (this IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void AudioVideoManagerDidStopPlayingAudio (this IGADAudioVideoManagerDelegate This, GADAudioVideoManager audioVideoManager) {}
	}

	/// <summary>
	/// Register with false as its second argument makes the registrar create a new native class
	/// under the given name for this managed type, instead of binding to an existing one. Together
	/// with [Model] and [Protocol], this class acts as a base: subclass it and override only the
	/// callbacks you need.
	/// </summary>
	[Protocol]
	[Register("ApiDefinition__RenviTra_Google_MobileAds_GADAudioVideoManagerDelegate", false)]
	[Model]
	public class GADAudioVideoManagerDelegate : NSObject, IGADAudioVideoManagerDelegate {
		/// <summary>
		/// [Export("init")] maps this constructor to the native init selector, so an instance
		/// initialised from the native side runs it.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public GADAudioVideoManagerDelegate () {}

		/// <summary>
		/// Lets a derived class chain to the base without the default native initialization, so the
		/// derived constructor can perform its own.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADAudioVideoManagerDelegate (NSObjectFlag t) : base (t) {}

		/// <summary>
		/// Wraps a native object that already exists, given its handle. It is protected internal so
		/// the binding layer can create a managed peer when such an object crosses into managed
		/// code.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		
		protected internal GADAudioVideoManagerDelegate (NativeHandle handle) : base (handle) {}

		/// <summary>
		/// The empty virtual body means an override need not call base, because the base does
		/// nothing. The [Export] selector on the override's base is what native code invokes.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("audioVideoManagerDidPauseAllVideo:")]
		public virtual void AudioVideoManagerDidPauseAllVideo (GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("audioVideoManagerDidStopPlayingAudio:")]
		public virtual void AudioVideoManagerDidStopPlayingAudio (GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("audioVideoManagerWillPlayAudio:")]
		public virtual void AudioVideoManagerWillPlayAudio (GADAudioVideoManager audioVideoManager) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("audioVideoManagerWillPlayVideo:")]
		public virtual void AudioVideoManagerWillPlayVideo (GADAudioVideoManager audioVideoManager) {}
	}

	// @protocol GADCustomEventBanner <NSObject>
	[ProtocolMember (IsRequired = true, IsProperty = true, IsStatic = false, Name = "WeakDelegate", Selector = "delegate", PropertyType = typeof (NSObject), GetterSelector = "delegate", SetterSelector = "setDelegate:", ArgumentSemantic = ArgumentSemantic.Weak)]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "RequestBannerAd", Selector = "requestBannerAd:parameter:label:request:", ParameterType = new Type [] { typeof (AdSize), typeof (string), typeof (string), typeof (GADCustomEventRequest) }, ParameterByRef = new bool [] { false, false, false, false })]
	public interface IGADCustomEventBanner : INativeObject, IDisposable {
		// The four parameters map in order to the four parts of
		// requestBannerAd:parameter:label:request:. Marked [RequiredMember], yet it has an empty
		// default body, so an implementing class compiles without defining it.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("requestBannerAd:parameter:label:request:")]
		[RequiredMember]
		public void RequestBannerAd (AdSize adSize, string serverParameter, string serverLabel, GADCustomEventRequest request) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _RequestBannerAd (IGADCustomEventBanner This, AdSize adSize, string serverParameter, string serverLabel, GADCustomEventRequest request) {}

		// DynamicDependency("WeakDelegate") names a property rather than a method. This keeps its
		// setter, and with it setDelegate:, reachable after trimming.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[DynamicDependency ("RequestBannerAd(RenviTra.Google.MobileAds.AdSize,System.String,System.String,RenviTra.Google.MobileAds.GADCustomEventRequest)")]
		[DynamicDependency ("WeakDelegate")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static IGADCustomEventBanner () {}

		// Set-only from C#: a delegate can be assigned through this interface but not read back.
		// ArgumentSemantic.Weak declares that the native side does not retain the assigned object.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[RequiredMember]
		public NSObject WeakDelegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
			set {}
		}

		// Static setter helper taking the target as This, following the same pattern as the method
		// helpers.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _SetWeakDelegate (IGADCustomEventBanner This, NSObject value) {}
	}

	/// <summary>
	/// Register with true as its second argument declares this type a wrapper for a native class of
	/// exactly this name. No new native class is generated, so the name must match a class present
	/// in the linked SDK.
	/// </summary>
	[Protocol]
	[Register ("GADCustomEventBanner", true)]
	public class GADCustomEventBanner : NSObject, IGADCustomEventBanner {
		/// <summary>
		/// Looked up by name once, when the type is initialised. The ClassHandle override below
		/// returns it, so NSObject machinery knows which native class this wrapper stands for.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("GADCustomEventBanner");
		/// <summary>
		/// Holds the last value passed to the WeakDelegate setter. Because the native semantic is
		/// weak, this field is what keeps the assigned object reachable from this wrapper on the
		/// managed side.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		object __mt_WeakDelegate_var;
		public override NativeHandle ClassHandle => class_ptr;
		/// <summary>
		/// [Export("init")] ties the parameterless constructor to the native init selector, just as
		/// in the delegate class above.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public GADCustomEventBanner() {}

		/// <summary>
		/// Chaining point for subclasses that must skip default native initialization.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADCustomEventBanner(NSObjectFlag t) : base (t) {}

		/// <summary>
		/// Used when an existing native GADCustomEventBanner instance is wrapped by its handle.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal GADCustomEventBanner(NativeHandle handle) : base (handle) {}

		/// <summary>
		/// Only forwards to NSObject's Dispose and leaves __mt_WeakDelegate_var as it is.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected override void Dispose (bool disposing) { base.Dispose (disposing); }

		/// <summary>
		/// Virtual entry point reached through the requestBannerAd:parameter:label:request:
		/// selector. Subclasses override it to perform the banner request using the size, server
		/// parameter, label and request passed in.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("requestBannerAd:parameter:label:request:")]
		public virtual void RequestBannerAd (AdSize adSize, string serverParameter, string serverLabel, GADCustomEventRequest request) {}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSObject WeakDelegate {
			// The setter stores the value only in the managed field __mt_WeakDelegate_var. No
			// getter is declared, so the value cannot be read back through this property.
			[MethodImpl (MethodImplOptions.NoInlining)]
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
			set { __mt_WeakDelegate_var = value; }
		}
		/// <summary>
		/// Typed convenience over WeakDelegate. Assigning here goes through the virtual
		/// WeakDelegate setter, so an override of WeakDelegate also sees values set through
		/// Delegate, and both end in the same field.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual GADCustomEventBannerDelegate Delegate {
			// Assignment compiles only because GADCustomEventBannerDelegate converts to NSObject,
			// the type of WeakDelegate.
			[MethodImpl (MethodImplOptions.NoInlining)]
			set { WeakDelegate = value; }
		}
	}

	// @protocol GADCustomEventBannerDelegate <NSObject>
	[ProtocolMember (IsRequired = true, IsProperty = true, IsStatic = false, Name = "ViewControllerForPresentingModalView", Selector = "viewControllerForPresentingModalView", PropertyType = typeof (UIViewController), GetterSelector = "viewControllerForPresentingModalView", ArgumentSemantic = ArgumentSemantic.None)]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerWillLeaveApplication", Selector = "customEventBannerWillLeaveApplication:", ParameterType = new Type [] { typeof (GADCustomEventBanner) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerDidDismissModal", Selector = "customEventBannerDidDismissModal:", ParameterType = new Type [] { typeof (GADCustomEventBanner) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerWillDismissModal", Selector = "customEventBannerWillDismissModal:", ParameterType = new Type [] { typeof (GADCustomEventBanner) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerWillPresentModal", Selector = "customEventBannerWillPresentModal:", ParameterType = new Type [] { typeof (GADCustomEventBanner) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerClickDidOccurInAd", Selector = "customEventBanner:clickDidOccurInAd:", ParameterType = new Type [] { typeof (GADCustomEventBanner), typeof (UIView) }, ParameterByRef = new bool [] { false, false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerDidFailAd", Selector = "customEventBanner:didFailAd:", ParameterType = new Type [] { typeof (GADCustomEventBanner), typeof (NSError) }, ParameterByRef = new bool [] { false, false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerDidReceiveAd", Selector = "customEventBanner:didReceiveAd:", ParameterType = new Type [] { typeof (GADCustomEventBanner), typeof (UIView) }, ParameterByRef = new bool [] { false, false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "CustomEventBannerWasClicked", Selector = "customEventBannerWasClicked:", ParameterType = new Type [] { typeof (GADCustomEventBanner) }, ParameterByRef = new bool [] { false })]
	public interface IGADCustomEventBannerDelegate : INativeObject, IDisposable {

		// All nine members of this protocol are [RequiredMember], yet every method here carries an
		// empty default body. ViewControllerForPresentingModalView is the one member an
		// implementer cannot omit.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[RequiredMember]
		[Export ("customEventBanner:didReceiveAd:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomEventBannerDidReceiveAd (GADCustomEventBanner customEvent, UIView view) {}

		// Static counterpart taking the delegate as This. The remaining callbacks each have one of
		// the same form.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerDidReceiveAd (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent, UIView view) {}

		// The selector has two parts, customEventBanner: and didFailAd:, matching the two
		// arguments. The NSError is passed through as received from the native caller.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[RequiredMember]
		[Export ("customEventBanner:didFailAd:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomEventBannerDidFailAd (GADCustomEventBanner customEvent, NSError error) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerDidFailAd (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent, NSError error) {}

		// Single-argument callback whose only parameter is the banner that raised the event.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[RequiredMember]
		[Export ("customEventBannerWasClicked:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomEventBannerWasClicked (GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerWasClicked (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent) {}

		// First of three modal-related callbacks: will present, will dismiss and did dismiss. Each
		// passes only the banner.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[RequiredMember]
		[Export ("customEventBannerWillPresentModal:")]
		public void CustomEventBannerWillPresentModal (GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerWillPresentModal (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[RequiredMember]
		[Export ("customEventBannerWillDismissModal:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomEventBannerWillDismissModal (GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerWillDismissModal (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[RequiredMember]
		[Export ("customEventBannerDidDismissModal:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomEventBannerDidDismissModal (GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerDidDismissModal (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent) {}

		// Two-argument callback like didReceiveAd: it carries both the banner and a UIView.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[RequiredMember]
		[Export ("customEventBanner:clickDidOccurInAd:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomEventBannerClickDidOccurInAd (GADCustomEventBanner customEvent, UIView view) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerClickDidOccurInAd (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent, UIView view) {}

		// [RequiredMember] like the rest, with the same empty default body.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[Export ("customEventBannerWillLeaveApplication:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[RequiredMember]
		public void CustomEventBannerWillLeaveApplication (GADCustomEventBanner customEvent) {}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomEventBannerWillLeaveApplication (IGADCustomEventBannerDelegate This, GADCustomEventBanner customEvent) {}

		// Declared without a body, so every class implementing IGADCustomEventBannerDelegate must
		// provide this getter itself. ArgumentSemantic.None declares no retain or copy semantic
		// for the returned controller.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[RequiredMember]
		[Export ("viewControllerForPresentingModalView", ArgumentSemantic.None)]
		UIViewController ViewControllerForPresentingModalView {
			get;
		}

		// Lists all nine protocol members, the property included. Parameter types are written with
		// full names such as UIKit.UIView and Foundation.NSError, and must match the signatures
		// exactly for the trimmer to keep those members.
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[DynamicDependency ("ViewControllerForPresentingModalView")]
		[DynamicDependency ("CustomEventBannerWillPresentModal(RenviTra.Google.MobileAds.GADCustomEventBanner)")]
		[DynamicDependency ("CustomEventBannerWillLeaveApplication(RenviTra.Google.MobileAds.GADCustomEventBanner)")]
		[DynamicDependency ("CustomEventBannerWillDismissModal(RenviTra.Google.MobileAds.GADCustomEventBanner)")]
		[DynamicDependency ("CustomEventBannerDidReceiveAd(RenviTra.Google.MobileAds.GADCustomEventBanner,UIKit.UIView)")]
		[DynamicDependency ("CustomEventBannerDidFailAd(RenviTra.Google.MobileAds.GADCustomEventBanner,Foundation.NSError)")]
		[DynamicDependency ("CustomEventBannerDidDismissModal(RenviTra.Google.MobileAds.GADCustomEventBanner)")]
		[DynamicDependency ("CustomEventBannerClickDidOccurInAd(RenviTra.Google.MobileAds.GADCustomEventBanner,UIKit.UIView)")]
		[DynamicDependency ("CustomEventBannerWasClicked(RenviTra.Google.MobileAds.GADCustomEventBanner)")]
		static IGADCustomEventBannerDelegate () {}
	}
}
