/*
 * Declares the .NET side of four Objective-C pieces of a mobile ads SDK so that iOS code can take
 * part in them: custom native ad event callbacks, an ad-loader delegate that supplies custom
 * format IDs and receives custom native ads, a callback for dismissing debug options, and a
 * display measurement object that is given a UIView. Each of the three protocols is declared
 * twice, as an interface and as an NSObject model class. Export attributes bind each public
 * callback to the Objective-C selector that the native side sends. Register gives the Objective-C
 * class name under which each model class is exposed. Each interface pairs its public methods with
 * internal static variants that take the receiver as an explicit This argument. The static
 * constructors list the callbacks in DynamicDependency attributes so that trimming keeps members
 * that are reached only by selector.
 */
namespace RenviTra.Google.MobileAds {

	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using CoreGraphics;
	using Foundation;
	using ObjCRuntime;
	using UIKit;

	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate']/*" />
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "CustomNativeAdWillDismissScreen", Selector = "customNativeAdWillDismissScreen:", ParameterType = new Type [] { typeof (GADCustomNativeAd) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "CustomNativeAdDidDismissScreen", Selector = "customNativeAdDidDismissScreen:", ParameterType = new Type [] { typeof (GADCustomNativeAd) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "CustomNativeAdDidRecordClick", Selector = "customNativeAdDidRecordClick:", ParameterType = new Type [] { typeof (GADCustomNativeAd) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "CustomNativeAdWillPresentScreen", Selector = "customNativeAdWillPresentScreen:", ParameterType = new Type [] { typeof (GADCustomNativeAd) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = false, IsProperty = false, IsStatic = false, Name = "CustomNativeAdDidRecordImpression", Selector = "customNativeAdDidRecordImpression:", ParameterType = new Type [] { typeof (GADCustomNativeAd) }, ParameterByRef = new bool [] { false })]
	public unsafe interface IGADCustomNativeAdDelegate : INativeObject, IDisposable {

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdDidRecordImpression(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdDidRecordImpression:")]
		[OptionalMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomNativeAdDidRecordImpression (GADCustomNativeAd nativeAd)
		{
		}

		// Static counterpart of CustomNativeAdDidRecordImpression that takes the receiving
		// delegate as an explicit This parameter, so code can route the call through any
		// IGADCustomNativeAdDelegate value. It has no Export attribute, so it is not bound to an
		// Objective-C selector; native code reaches only the exported instance method above.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomNativeAdDidRecordImpression (IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdDidRecordClick(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdDidRecordClick:")]
		[OptionalMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomNativeAdDidRecordClick (GADCustomNativeAd nativeAd)
		{
		}

		// Same explicit-This pattern as _CustomNativeAdDidRecordImpression, here for the click
		// callback behind customNativeAdDidRecordClick:. If that method's signature changes, keep
		// this one matching it.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomNativeAdDidRecordClick (IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdWillPresentScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdWillPresentScreen:")]
		[OptionalMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomNativeAdWillPresentScreen (GADCustomNativeAd nativeAd)
		{
		}

		// Explicit-This counterpart for the will-present-screen callback
		// (customNativeAdWillPresentScreen:). The protocol attributes mark it optional, like every
		// member of this interface.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomNativeAdWillPresentScreen (IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdWillDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdWillDismissScreen:")]
		[OptionalMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomNativeAdWillDismissScreen (GADCustomNativeAd nativeAd)
		{
		}

		// Explicit-This counterpart for customNativeAdWillDismissScreen:. The will/did pairs stay
		// as separate selectors so that an implementer can react both before and after the screen
		// is dismissed.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomNativeAdWillDismissScreen (IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdDidDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdDidDismissScreen:")]
		[OptionalMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void CustomNativeAdDidDismissScreen (GADCustomNativeAd nativeAd)
		{
		}

		// Explicit-This counterpart for the last of the five optional callbacks,
		// customNativeAdDidDismissScreen:.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _CustomNativeAdDidDismissScreen (IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}

		// Native code calls these five methods by selector, and the IL trimmer cannot see calls
		// made that way. Each DynamicDependency tells the trimmer to keep the named member
		// whenever it keeps this static constructor. Each string must match a method signature
		// exactly, including the full parameter type name; if one does not match, the trimmer can
		// drop a callback without any error.
		[DynamicDependency ("CustomNativeAdDidDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)")]
		[DynamicDependency ("CustomNativeAdDidRecordClick(RenviTra.Google.MobileAds.GADCustomNativeAd)")]
		[DynamicDependency ("CustomNativeAdDidRecordImpression(RenviTra.Google.MobileAds.GADCustomNativeAd)")]
		[DynamicDependency ("CustomNativeAdWillDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)")]
		[DynamicDependency ("CustomNativeAdWillPresentScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static IGADCustomNativeAdDelegate ()
		{
		}
}

	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate']/*" />
	public static class GADCustomNativeAdDelegate_Extensions {
		
		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdDidRecordImpression(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void CustomNativeAdDidRecordImpression (this IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}
		
		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdDidRecordClick(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void CustomNativeAdDidRecordClick (this IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}
		
		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdWillPresentScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void CustomNativeAdWillPresentScreen (this IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}
		
		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdWillDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void CustomNativeAdWillDismissScreen (this IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}
		
		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdDelegate.CustomNativeAdDidDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public static void CustomNativeAdDidDismissScreen (this IGADCustomNativeAdDelegate This, GADCustomNativeAd nativeAd)
		{
		}

	} /* class GADCustomNativeAdDelegate_Extensions */

	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate']/*" />
	[Register ("ApiDefinition__RenviTra_Google_MobileAds_GADCustomNativeAdDelegate", false)]
	[Protocol, Model]
	public unsafe class GADCustomNativeAdDelegate : NSObject, IGADCustomNativeAdDelegate {

		/// <summary>
		/// Public parameterless constructor exported as Objective-C init. Because this constructor
		/// is public and the class is not abstract, the delegate can be created directly. All five
		/// callbacks are virtual with default bodies, so a subclass overrides only the events it
		/// needs.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public GADCustomNativeAdDelegate ()
		{
		}

		/// <summary>
		/// For subclasses that do their own native initialization: passing NSObjectFlag to the base
		/// constructor skips the default init, so the Objective-C object is not initialized twice.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADCustomNativeAdDelegate (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps an Objective-C instance that already exists, identified by its handle, instead of
		/// allocating a new one. The runtime uses this constructor when such an object first
		/// appears in managed code, so subclasses should keep it.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal GADCustomNativeAdDelegate (NativeHandle handle) : base (handle)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate.CustomNativeAdDidDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdDidDismissScreen:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CustomNativeAdDidDismissScreen (GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate.CustomNativeAdDidRecordClick(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdDidRecordClick:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CustomNativeAdDidRecordClick (GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate.CustomNativeAdDidRecordImpression(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdDidRecordImpression:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CustomNativeAdDidRecordImpression (GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate.CustomNativeAdWillDismissScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdWillDismissScreen:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CustomNativeAdWillDismissScreen (GADCustomNativeAd nativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdDelegate.CustomNativeAdWillPresentScreen(RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("customNativeAdWillPresentScreen:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void CustomNativeAdWillPresentScreen (GADCustomNativeAd nativeAd)
		{
		}
	}
	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.IGADCustomNativeAdLoaderDelegate']/*" />
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "GetCustomNativeAdFormatIDs", Selector = "customNativeAdFormatIDsForAdLoader:", ReturnType = typeof (string []), ParameterType = new Type [] { typeof (AdLoader) }, ParameterByRef = new bool [] { false })]
	[ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "AdLoaderDidReceiveCustomNativeAd", Selector = "adLoader:didReceiveCustomNativeAd:", ParameterType = new Type [] { typeof (AdLoader), typeof (GADCustomNativeAd) }, ParameterByRef = new bool [] { false, false })]
	public interface IGADCustomNativeAdLoaderDelegate : INativeObject, IDisposable, IAdLoaderDelegate {

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdLoaderDelegate.AdLoaderDidReceiveCustomNativeAd(RenviTra.Google.MobileAds.AdLoader,RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("adLoader:didReceiveCustomNativeAd:")]
		[RequiredMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void AdLoaderDidReceiveCustomNativeAd (AdLoader adLoader, GADCustomNativeAd customNativeAd)
		{
		}

		// Explicit-This counterpart of AdLoaderDidReceiveCustomNativeAd. Unlike the optional
		// callbacks above, this selector is marked required in both the ProtocolMember metadata
		// (IsRequired = true) and by RequiredMember. The interface still gives it a default body,
		// so the compiler does not force an implementer to override it.
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _AdLoaderDidReceiveCustomNativeAd (IGADCustomNativeAdLoaderDelegate This, AdLoader adLoader, GADCustomNativeAd customNativeAd)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADCustomNativeAdLoaderDelegate.GetCustomNativeAdFormatIDs(RenviTra.Google.MobileAds.AdLoader)']/*" />
		[Export ("customNativeAdFormatIDsForAdLoader:")]
		string[] GetCustomNativeAdFormatIDs (AdLoader adLoader);

		// Keeps both required members from being trimmed, since native code reaches them only
		// through adLoader:didReceiveCustomNativeAd: and customNativeAdFormatIDsForAdLoader:.
		// GetCustomNativeAdFormatIDs has no default body, so every implementer of the interface
		// must supply the string array it returns.
		[DynamicDependency ("AdLoaderDidReceiveCustomNativeAd(RenviTra.Google.MobileAds.AdLoader,RenviTra.Google.MobileAds.GADCustomNativeAd)")]
		[DynamicDependency ("GetCustomNativeAdFormatIDs(RenviTra.Google.MobileAds.AdLoader)")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static IGADCustomNativeAdLoaderDelegate ()
		{
		}

	}

	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.GADCustomNativeAdLoaderDelegate']/*" />
	[Protocol, Model]
	[Register ("ApiDefinition__RenviTra_Google_MobileAds_GADCustomNativeAdLoaderDelegate", false)]
	public abstract class GADCustomNativeAdLoaderDelegate : NSObject, IGADCustomNativeAdLoaderDelegate {

		/// <summary>
		/// Protected constructor exported as init. The class is abstract because
		/// GetCustomNativeAdFormatIDs is abstract, so only a subclass that returns the format IDs
		/// can be instantiated.
		/// </summary>
		[Export ("init")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADCustomNativeAdLoaderDelegate ()
		{
		}

		/// <summary>
		/// Subclass hook that skips the default native init; the base receives the flag and does no
		/// initialization of its own.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected GADCustomNativeAdLoaderDelegate (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Attaches a managed instance to an existing native loader delegate through its handle.
		/// Concrete subclasses keep this path so that objects created on the native side can be
		/// wrapped.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal GADCustomNativeAdLoaderDelegate (NativeHandle handle) : base (handle)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdLoaderDelegate.AdLoaderDidReceiveCustomNativeAd(RenviTra.Google.MobileAds.AdLoader,RenviTra.Google.MobileAds.GADCustomNativeAd)']/*" />
		[Export ("adLoader:didReceiveCustomNativeAd:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void AdLoaderDidReceiveCustomNativeAd (AdLoader adLoader, GADCustomNativeAd customNativeAd)
		{
		}

		/// <summary>
		/// The only abstract member, and the reason the class is abstract: its override in a
		/// subclass is what answers customNativeAdFormatIDsForAdLoader:. The two exported callbacks
		/// that follow, for adLoader:didFailToReceiveAdWithError: and adLoaderDidFinishLoading:,
		/// are not among the members that IGADCustomNativeAdLoaderDelegate declares above. They are
		/// virtual with default bodies, so overriding them is optional.
		/// </summary>
		[Export ("customNativeAdFormatIDsForAdLoader:")]
		public abstract string[] GetCustomNativeAdFormatIDs (AdLoader adLoader);

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdLoaderDelegate.DidFailToReceiveAd(RenviTra.Google.MobileAds.AdLoader,Foundation.NSError)']/*" />
		[Export ("adLoader:didFailToReceiveAdWithError:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DidFailToReceiveAd (AdLoader adLoader, NSError error)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADCustomNativeAdLoaderDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADCustomNativeAdLoaderDelegate.DidFinishLoading(RenviTra.Google.MobileAds.AdLoader)']/*" />
		[Export ("adLoaderDidFinishLoading:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DidFinishLoading (AdLoader adLoader)
		{
		}
	}
	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADDebugOptionsViewControllerDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.IGADDebugOptionsViewControllerDelegate']/*" />
	public unsafe interface IGADDebugOptionsViewControllerDelegate : INativeObject, IDisposable {

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADDebugOptionsViewControllerDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.IGADDebugOptionsViewControllerDelegate.DebugOptionsViewControllerDidDismiss(RenviTra.Google.MobileAds.GADDebugOptionsViewController)']/*" />
		[Export ("debugOptionsViewControllerDidDismiss:")]
		[RequiredMember]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void DebugOptionsViewControllerDidDismiss (GADDebugOptionsViewController controller)
		{
		}

		/// <summary>
		/// Explicit-This counterpart of the single required dismissal callback. This interface has
		/// no ProtocolMember attributes; the required status comes only from RequiredMember on the
		/// instance method.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		internal static void _DebugOptionsViewControllerDidDismiss (IGADDebugOptionsViewControllerDelegate This, GADDebugOptionsViewController controller)
		{
		}

		/// <summary>
		/// Keeps DebugOptionsViewControllerDidDismiss when trimming, because it is invoked only
		/// through the debugOptionsViewControllerDidDismiss: selector.
		/// </summary>
		[DynamicDependency ("DebugOptionsViewControllerDidDismiss(RenviTra.Google.MobileAds.GADDebugOptionsViewController)")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static IGADDebugOptionsViewControllerDelegate ()
		{
		}
}

	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADDebugOptionsViewControllerDelegate.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.GADDebugOptionsViewControllerDelegate']/*" />
	[Protocol, Model]
	[Register ("ApiDefinition__RenviTra_Google_MobileAds_GADDebugOptionsViewControllerDelegate", false)]
	public abstract class GADDebugOptionsViewControllerDelegate : NSObject, IGADDebugOptionsViewControllerDelegate {

		/// <summary>
		/// The class is abstract even though its one callback is virtual with a default body. Code
		/// must therefore still derive a subclass, and this protected init constructor serves that
		/// subclass.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		protected GADDebugOptionsViewControllerDelegate ()
		{
		}

		/// <summary>
		/// Lets a subclass skip the default init by passing NSObjectFlag through to NSObject.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADDebugOptionsViewControllerDelegate (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps an existing native delegate from its handle; protected internal, so subclasses and
		/// this assembly can use it.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected internal GADDebugOptionsViewControllerDelegate (NativeHandle handle) : base (handle)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADDebugOptionsViewControllerDelegate.xml" path="/Documentation/Docs[@DocId='M:RenviTra.Google.MobileAds.GADDebugOptionsViewControllerDelegate.DebugOptionsViewControllerDidDismiss(RenviTra.Google.MobileAds.GADDebugOptionsViewController)']/*" />
		[Export ("debugOptionsViewControllerDidDismiss:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void DebugOptionsViewControllerDidDismiss (GADDebugOptionsViewController controller)
		{
		}
	}
	/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADDisplayAdMeasurement.xml" path="/Documentation/Docs[@DocId='T:RenviTra.Google.MobileAds.GADDisplayAdMeasurement']/*" />
	[Register ("GADDisplayAdMeasurement", true)]
	public unsafe class GADDisplayAdMeasurement : NSObject {
		#pragma warning disable 169
		/// <summary>
		/// Static, readonly handle slot for the native GADDisplayAdMeasurement class. By C# rules
		/// it can be assigned only during type initialization, so every instance shares one value.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr;
		#pragma warning restore 169
				#pragma warning disable 169
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		object __mt_View_var;
		#pragma warning restore 169

		/// <summary>
		/// Public constructor exported as init. Unlike the delegate classes, this type is
		/// registered with Register(..., true) under the bare native name GADDisplayAdMeasurement.
		/// That marks it as a wrapper around an existing Objective-C class, not a new class defined
		/// from managed code.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public GADDisplayAdMeasurement ()
		{
		}

		/// <summary>
		/// Constructor for subclasses that do their own native initialization; NSObjectFlag tells
		/// NSObject to skip the default init.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected GADDisplayAdMeasurement (NSObjectFlag t) : base (t)
		{
		}

		/// <summary>
		/// Wraps an existing native measurement object from its handle without allocating another
		/// one.
		/// </summary>
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal GADDisplayAdMeasurement (NativeHandle handle) : base (handle)
		{
		}

		/// <include file="../../docs/api/RenviTra.Google.MobileAds/GADDisplayAdMeasurement.xml" path="/Documentation/Docs[@DocId='P:RenviTra.Google.MobileAds.GADDisplayAdMeasurement.View']/*" />
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual UIView View {
			// The property has only a setter, so the view cannot be read back through it.
			// ArgumentSemantic.Weak declares that the native setter keeps a non-owning reference.
			// Whatever owns the UIView must keep it alive; once the view is freed, the native side
			// no longer holds a reference to it.
			[Export ("setView:", ArgumentSemantic.Weak)]
			set {
			}
		}
	}
}
