/*
 * Binds Objective-C protocols and one view controller of the Google Mobile Ads library to C# for
 * Xamarin.iOS. Each internal sealed wrapper class implements one protocol interface, and each of
 * its members carries an Export attribute that ties it to a native selector.
 * GADDebugOptionsViewController is registered against a native class of the same name. The classes
 * declare no fields, so any state lives in the base classes. The shown method bodies are empty, so
 * calls return with no side effects, and the one member that returns a value returns null.
 */
using System;
using System.Runtime.CompilerServices;
using ObjCRuntime;
using Foundation;
using UIKit;
namespace RenviTra.Google.MobileAds {
    /// <summary>
    /// Wrapper for the custom-event interstitial delegate protocol. Its eight exported selectors
    /// cover the ad being received or failing, a click, presentation, dismissal and leaving the
    /// application. Being internal, the class is visible only inside this assembly.
    /// </summary>
    internal sealed class GADCustomEventInterstitialDelegateWrapper : BaseWrapper, IGADCustomEventInterstitialDelegate, INativeObject, IDisposable {
        /// <summary>
        /// NoInlining keeps this method a separate call frame that the JIT cannot fold into its
        /// callers. BindingImpl marks it as generated binding code that may be optimized. The
        /// single colon in the selector matches the single customEvent parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("customEventInterstitialDidReceiveAd:")]
        public void CustomEventInterstitialDidReceiveAd(GADCustomEventInterstitial customEvent) {
        }
        /// <summary>
        /// The two colons in customEventInterstitial:didFailAd: match the two parameters in order,
        /// customEvent first and error second. The native arguments are bound by position, so
        /// reordering the parameters would hand each value to the wrong slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("customEventInterstitial:didFailAd:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void CustomEventInterstitialDidFailAd(GADCustomEventInterstitial customEvent, NSError error) {
        }
        /// <summary>
        /// Click notification; the sole argument identifies which custom event raised it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("customEventInterstitialWasClicked:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void CustomEventInterstitialWasClicked(GADCustomEventInterstitial customEvent) {
        }
        /// <summary>
        /// The Objective-C runtime dispatches by the selector string in Export, not by the C#
        /// method name, so the selector text must match the native protocol exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("customEventInterstitialWillPresent:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void CustomEventInterstitialWillPresent(GADCustomEventInterstitial customEvent) {
        }
        /// <summary>
        /// Attribute order differs from member to member in this file, but C# gives attribute order
        /// no meaning, so the order has no effect.
        /// </summary>
        [Export("customEventInterstitialWillDismiss:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CustomEventInterstitialWillDismiss(GADCustomEventInterstitial customEvent) {
        }
        [Export("customEventInterstitialDidDismiss:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CustomEventInterstitialDidDismiss(GADCustomEventInterstitial customEvent) {
        }
        /// <summary>
        /// Second overload of CustomEventInterstitialDidReceiveAd. C# tells the two overloads apart
        /// by parameter count, one versus two, while Objective-C sees two distinct selectors:
        /// customEventInterstitialDidReceiveAd: and customEventInterstitial:didReceiveAd:. The ad
        /// parameter is typed NSObject, so any native object type can arrive here.
        /// </summary>
        [Export("customEventInterstitial:didReceiveAd:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CustomEventInterstitialDidReceiveAd(GADCustomEventInterstitial customEvent, NSObject ad) {
        }
        /// <summary>
        /// Reports that the user is leaving the application; it takes only the originating custom
        /// event.
        /// </summary>
        [Export("customEventInterstitialWillLeaveApplication:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CustomEventInterstitialWillLeaveApplication(GADCustomEventInterstitial customEvent) {
        }
    }
    /// <summary>
    /// Wrapper for a native custom-event native-ad object: one request method plus a write-only
    /// weak delegate property.
    /// </summary>
    internal sealed class GADCustomEventNativeAdWrapper : BaseWrapper, IGADCustomEventNativeAd, INativeObject, IDisposable {
        /// <summary>
        /// The selector has five colons and the method has five parameters: serverParameter,
        /// request, adTypes, options and rootViewController, in that order. adTypes and options are
        /// declared as NSObject[], so their elements have no narrower type here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("requestNativeAdWithParameter:request:adTypes:options:rootViewController:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void RequestNativeAd(string serverParameter, GADCustomEventRequest request, NSObject[] adTypes, NSObject[] options, UIViewController rootViewController) {
        }
        /// <summary>
        /// Set-only property, so the current delegate cannot be read back through this wrapper.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public NSObject WeakDelegate {
            // ArgumentSemantic.Weak means the native side does not retain the object set here. The
            // caller must keep its own reference, or the delegate may be released while it is
            // still assigned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Export("setDelegate:", ArgumentSemantic.Weak)]
            set {
            }
        }
    }
    /// <summary>
    /// Wrapper for the delegate that receives the outcome of a custom-event native-ad request:
    /// either an NSError on failure or a GADMediatedUnifiedNativeAd on success.
    /// </summary>
    internal sealed class GADCustomEventNativeAdDelegateWrapper : BaseWrapper, IGADCustomEventNativeAdDelegate, INativeObject, IDisposable {
        /// <summary>
        /// The C# name drops the customEventNativeAd prefix, but the exported selector keeps it,
        /// and the selector is what the native side matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("customEventNativeAd:didFailToLoadWithError:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void DidFailToLoadWithError(GADCustomEventNativeAd customEventNativeAd, NSError error) {
        }
        /// <summary>
        /// Success counterpart of DidFailToLoadWithError. Both methods take the originating
        /// GADCustomEventNativeAd as their first argument.
        /// </summary>
        [Export("customEventNativeAd:didReceiveMediatedUnifiedNativeAd:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidReceiveMediatedUnifiedNativeAd(GADCustomEventNativeAd customEventNativeAd, GADMediatedUnifiedNativeAd mediatedUnifiedNativeAd) {
        }
    }
    /// <summary>
    /// Implements both IGADCustomNativeAdLoaderDelegate and IAdLoaderDelegate. Two of its members
    /// are callbacks, and GetCustomNativeAdFormatIDs is a query that returns a value.
    /// </summary>
    internal sealed class GADCustomNativeAdLoaderDelegateWrapper : BaseWrapper, IGADCustomNativeAdLoaderDelegate, INativeObject, IDisposable, IAdLoaderDelegate {
        /// <summary>
        /// Success path for a custom native ad; the AdLoader argument identifies the loader that
        /// produced it.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adLoader:didReceiveCustomNativeAd:")]
        public void AdLoaderDidReceiveCustomNativeAd(AdLoader adLoader, GADCustomNativeAd customNativeAd) {
        }
        /// <summary>
        /// Failure path; the NSError describes why the loader could not produce an ad.
        /// </summary>
        [Export("adLoader:didFailToReceiveAdWithError:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidFailToReceiveAd(AdLoader adLoader, NSError error) {
        }
        /// <summary>
        /// Unlike the other members in this file, this export carries neither BindingImpl nor
        /// NoInlining. It returns null for any adLoader, so a caller must treat the result as
        /// possibly null rather than as an empty array.
        /// </summary>
        [Export("customNativeAdFormatIDsForAdLoader:")]
        public string[] GetCustomNativeAdFormatIDs(AdLoader adLoader) => null;
    }
    /// <summary>
    /// Register maps this managed class to the Objective-C class GADDebugOptionsViewController. The
    /// true argument marks it as a wrapper around an existing native class rather than a new class
    /// for the registrar to create.
    /// </summary>
    [Register("GADDebugOptionsViewController", true)]
    public class GADDebugOptionsViewController : UIViewController {
        /// <summary>
        /// Strongly typed, set-only delegate property. It has no Export, so it is not itself a
        /// native selector, unlike WeakDelegate below, which is bound to setDelegate:.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public GADDebugOptionsViewControllerDelegate Delegate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }
        /// <summary>
        /// Virtual, so a subclass may override the setter. Like the other setDelegate: export in
        /// this file, it uses weak semantics, so the caller must keep the delegate alive.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public virtual NSObject WeakDelegate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Export("setDelegate:", ArgumentSemantic.Weak)]
            set {
            }
        }
        /// <summary>
        /// Dispose(bool) is the NSObject disposal hook. disposing is true when the call comes
        /// through Dispose() and false when it comes from the finalizer, so an override that
        /// touches other managed objects must check the flag first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        protected override void Dispose(bool disposing) {
        }
        /// <summary>
        /// The static constructor runs once, before the type is first used. It carries NoInlining
        /// but no BindingImpl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static GADDebugOptionsViewController() {
        }
    }
    /// <summary>
    /// Wrapper for the debug-options controller's delegate. Its one selector reports dismissal and
    /// passes the GADDebugOptionsViewController declared above.
    /// </summary>
    internal sealed class GADDebugOptionsViewControllerDelegateWrapper : BaseWrapper, IGADDebugOptionsViewControllerDelegate, INativeObject, IDisposable {
        [Export("debugOptionsViewControllerDidDismiss:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugOptionsViewControllerDidDismiss(GADDebugOptionsViewController controller) {
        }
    }
    /// <summary>
    /// Wrapper for a mediation ad-network adapter object. Its four members are commands: fetch a
    /// banner of a given AdSize, fetch an interstitial, stop acting as delegate, and present the
    /// interstitial.
    /// </summary>
    internal sealed class GADMAdNetworkAdapterWrapper : BaseWrapper, IGADMAdNetworkAdapter, INativeObject, IDisposable {
        [Export("getBannerWithSize:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBanner(AdSize adSize) {
        }
        /// <summary>
        /// getInterstitial has no colon and therefore takes no parameters; the same holds for
        /// stopBeingDelegate.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("getInterstitial")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetInterstitial() {
        }
        [Export("stopBeingDelegate")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopBeingDelegate() {
        }
        /// <summary>
        /// Takes the view controller to present from as its only argument.
        /// </summary>
        [Export("presentInterstitialFromRootViewController:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PresentInterstitialFromRootViewController(UIViewController rootViewController) {
        }
    }
    /// <summary>
    /// Wrapper for the connector that an adapter reports back through. Every one of its methods
    /// takes the reporting IGADMAdNetworkAdapter as its first argument. It also declares
    /// IGADMediationAdRequest.
    /// </summary>
    internal sealed class GADMAdNetworkConnectorWrapper : BaseWrapper, IGADMAdNetworkConnector, INativeObject, IDisposable, IGADMediationAdRequest {
        /// <summary>
        /// General failure path. Interstitial failures have their own selector,
        /// adapter:didFailInterstitial:, further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adapter:didFailAd:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void AdapterDidFailAd(IGADMAdNetworkAdapter adapter, NSError error) {
        }
        /// <summary>
        /// Banner success path: the loaded ad arrives as a UIView.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adapter:didReceiveAdView:")]
        public void AdapterDidReceiveAdView(IGADMAdNetworkAdapter adapter, UIView view) {
        }
        /// <summary>
        /// One-argument form of AdapterDidReceiveInterstitial; the two-argument overload below also
        /// passes the interstitial object.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adapterDidReceiveInterstitial:")]
        public void AdapterDidReceiveInterstitial(IGADMAdNetworkAdapter adapter) {
        }
        /// <summary>
        /// Native-ad success path, delivering a GADMediatedUnifiedNativeAd.
        /// </summary>
        [Export("adapter:didReceiveMediatedUnifiedNativeAd:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterDidReceiveMediatedUnifiedNativeAd(IGADMAdNetworkAdapter adapter, GADMediatedUnifiedNativeAd mediatedUnifiedNativeAd) {
        }
        /// <summary>
        /// Parameterless click report. adapter:clickDidOccurInBanner: below also passes the banner
        /// view that was clicked.
        /// </summary>
        [Export("adapterDidGetAdClick:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterDidGetAdClick(IGADMAdNetworkAdapter adapter) {
        }
        /// <summary>
        /// Full-screen modal notifications come as three separate selectors: will present, will
        /// dismiss and did dismiss.
        /// </summary>
        [Export("adapterWillPresentFullScreenModal:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterWillPresentFullScreenModal(IGADMAdNetworkAdapter adapter) {
        }
        [Export("adapterWillDismissFullScreenModal:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterWillDismissFullScreenModal(IGADMAdNetworkAdapter adapter) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adapterDidDismissFullScreenModal:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void AdapterDidDismissFullScreenModal(IGADMAdNetworkAdapter adapter) {
        }
        /// <summary>
        /// Interstitial presentation has its own three selectors, separate from the full-screen
        /// modal set above.
        /// </summary>
        [Export("adapterWillPresentInterstitial:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterWillPresentInterstitial(IGADMAdNetworkAdapter adapter) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adapterWillDismissInterstitial:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void AdapterWillDismissInterstitial(IGADMAdNetworkAdapter adapter) {
        }
        [Export("adapterDidDismissInterstitial:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterDidDismissInterstitial(IGADMAdNetworkAdapter adapter) {
        }
        /// <summary>
        /// Two-argument overload. The one-argument form exports adapterDidReceiveInterstitial:,
        /// while this one exports adapter:didReceiveInterstitial: and passes the interstitial typed
        /// as NSObject.
        /// </summary>
        [Export("adapter:didReceiveInterstitial:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterDidReceiveInterstitial(IGADMAdNetworkAdapter adapter, NSObject interstitial) {
        }
        /// <summary>
        /// Banner click report that carries the clicked view along with the adapter.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("adapter:clickDidOccurInBanner:")]
        public void AdapterClickDidOccurInBanner(IGADMAdNetworkAdapter adapter, UIView view) {
        }
        /// <summary>
        /// Failure path for interstitials only, with the NSError as its second argument.
        /// </summary>
        [Export("adapter:didFailInterstitial:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterDidFailInterstitial(IGADMAdNetworkAdapter adapter, NSError error) {
        }
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("adapterWillLeaveApplication:")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdapterWillLeaveApplication(IGADMAdNetworkAdapter adapter) {
        }
    }
    /// <summary>
    /// Wrapper for the shared mediation ad event delegate with six selectors. The app-open, banner
    /// and interstitial event delegate wrappers below each export these same six selectors and each
    /// also declares IGADMediationAdEventDelegate.
    /// </summary>
    internal sealed class GADMediationAdEventDelegateWrapper : BaseWrapper, IGADMediationAdEventDelegate, INativeObject, IDisposable {
        /// <summary>
        /// reportImpression and reportClick take no arguments, so their selectors carry no colon.
        /// </summary>
        [Export("reportImpression")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportImpression() {
        }
        [Export("reportClick")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportClick() {
        }
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("willPresentFullScreenView")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WillPresentFullScreenView() {
        }
        /// <summary>
        /// This is the only one of the six event members that takes an argument: the NSError
        /// describing why presentation failed.
        /// </summary>
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("didFailToPresentWithError:")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidFailToPresent(NSError error) {
        }
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("willDismissFullScreenView")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WillDismissFullScreenView() {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("didDismissFullScreenView")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void DidDismissFullScreenView() {
        }
    }
    /// <summary>
    /// App-open mediation ad wrapper that also declares IGADMediationAd. Its single member presents
    /// the ad from the given view controller.
    /// </summary>
    internal sealed class GADMediationAppOpenAdWrapper : BaseWrapper, IGADMediationAppOpenAd, INativeObject, IDisposable, IGADMediationAd {
        [Export("presentFromViewController:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PresentFromViewController(UIViewController viewController) {
        }
    }
    /// <summary>
    /// The app-open event delegate exports the same six selectors as
    /// GADMediationAdEventDelegateWrapper. A single public C# method can implicitly satisfy a
    /// matching member in both interfaces it declares.
    /// </summary>
    internal sealed class GADMediationAppOpenAdEventDelegateWrapper : BaseWrapper, IGADMediationAppOpenAdEventDelegate, INativeObject, IDisposable, IGADMediationAdEventDelegate {
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("reportImpression")]
        public void ReportImpression() {
        }
        [Export("reportClick")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportClick() {
        }
        [Export("willPresentFullScreenView")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void WillPresentFullScreenView() {
        }
        [Export("didFailToPresentWithError:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidFailToPresent(NSError error) {
        }
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("willDismissFullScreenView")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WillDismissFullScreenView() {
        }
        [Export("didDismissFullScreenView")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void DidDismissFullScreenView() {
        }
    }
    /// <summary>
    /// Banner event delegate wrapper, with the same six selectors as the other event delegate
    /// wrappers.
    /// </summary>
    internal sealed class GADMediationBannerAdEventDelegateWrapper : BaseWrapper, IGADMediationBannerAdEventDelegate, INativeObject, IDisposable, IGADMediationAdEventDelegate {
        [Export("reportImpression")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportImpression() {
        }
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("reportClick")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportClick() {
        }
        [Export("willPresentFullScreenView")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void WillPresentFullScreenView() {
        }
        [Export("didFailToPresentWithError:")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidFailToPresent(NSError error) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("willDismissFullScreenView")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void WillDismissFullScreenView() {
        }
        [Export("didDismissFullScreenView")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidDismissFullScreenView() {
        }
    }
    /// <summary>
    /// Interscroller ad wrapper that also declares IGADMediationAd and IGADMediationBannerAd. Its
    /// only member is a write-only bool.
    /// </summary>
    internal sealed class GADMediationInterscrollerAdWrapper : BaseWrapper, IGADMediationInterscrollerAd, INativeObject, IDisposable, IGADMediationAd, IGADMediationBannerAd {
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public bool DelegateInterscrollerEffect {
            // Export sits on the setter, so setDelegateInterscrollerEffect: takes the bool as its
            // single argument. There is no getter to read the flag back.
            [Export("setDelegateInterscrollerEffect:")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
            }
        }
    }
    /// <summary>
    /// Interstitial mediation ad wrapper. It exports the same presentFromViewController: selector
    /// as the app-open wrapper above.
    /// </summary>
    internal sealed class GADMediationInterstitialAdWrapper : BaseWrapper, IGADMediationInterstitialAd, INativeObject, IDisposable, IGADMediationAd {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("presentFromViewController:")]
        public void PresentFromViewController(UIViewController viewController) {
        }
    }
    /// <summary>
    /// Interstitial event delegate wrapper, the last of the four classes that export the six shared
    /// event selectors.
    /// </summary>
    internal sealed class GADMediationInterstitialAdEventDelegateWrapper : BaseWrapper, IGADMediationInterstitialAdEventDelegate, INativeObject, IDisposable, IGADMediationAdEventDelegate {
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("reportImpression")]
        public void ReportImpression() {
        }
        [Export("reportClick")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void ReportClick() {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [Export("willPresentFullScreenView")]
        public void WillPresentFullScreenView() {
        }
        [Export("didFailToPresentWithError:")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void DidFailToPresent(NSError error) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Export("willDismissFullScreenView")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        public void WillDismissFullScreenView() {
        }
        [Export("didDismissFullScreenView")]
        [BindingImpl(BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DidDismissFullScreenView() {
        }
    }
}
