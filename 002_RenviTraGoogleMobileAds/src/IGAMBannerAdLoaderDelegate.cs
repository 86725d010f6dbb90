/*
 * Binds an Objective-C protocol that extends IAdLoaderDelegate and adds two required members. The
 * implementer tells an AdLoader which banner sizes it accepts, returned as an NSValue array. It is
 * also handed a loaded GAMBannerView together with the AdLoader that produced it. Both members are
 * exported under their Objective-C selectors.
 */
namespace RenviTra.Google.MobileAds {
	/// <summary>
	/// Type-level metadata for ValidBannerSizes: a required instance method with selector
	/// validBannerSizesForAdLoader:, one AdLoader argument passed by value, and an NSValue array
	/// result.
	/// </summary>
	[Foundation.ProtocolMember (IsRequired = true, IsProperty = false, IsStatic = false, Name = "ValidBannerSizes", Selector = "validBannerSizesForAdLoader:", ReturnType = typeof (Foundation.NSValue []), ParameterType = new System.Type [] { typeof (AdLoader) }, ParameterByRef = new bool [] { false })]
	public interface IGAMBannerAdLoaderDelegate : ObjCRuntime.INativeObject, System.IDisposable, IAdLoaderDelegate {

		// @required -(NSArray<NSValue *> * _Nonnull)validBannerSizesForAdLoader:(RenviTra.Google.MobileAds.AdLoader * _Nonnull)adLoader;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.RequiredMemberAttribute]
		[Foundation.ExportAttribute ("validBannerSizesForAdLoader:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		Foundation.NSValue [] ValidBannerSizes (AdLoader adLoader);

		// @required -(void)adLoader:(RenviTra.Google.MobileAds.AdLoader * _Nonnull)adLoader didReceiveGAMBannerView:(RenviTra.Google.MobileAds.GAMBannerView * _Nonnull)bannerView;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.RequiredMemberAttribute]
		[Foundation.ExportAttribute ("adLoader:didReceiveGAMBannerView:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		void AdLoaderDidReceiveGAMBannerView (AdLoader adLoader, GAMBannerView bannerView);

		// Static form of AdLoaderDidReceiveGAMBannerView that takes the implementing delegate
		// explicitly as This, alongside the loader and banner view.
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _AdLoaderDidReceiveGAMBannerView (IGAMBannerAdLoaderDelegate This, AdLoader adLoader, GAMBannerView bannerView) {}

		// Each DynamicDependency keeps one of the two required members from being trimmed away.
		// These members are reached through their exported selectors, not through direct managed
		// calls.
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("AdLoaderDidReceiveGAMBannerView(RenviTra.Google.MobileAds.AdLoader,RenviTra.Google.MobileAds.GAMBannerView)")]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("ValidBannerSizes(RenviTra.Google.MobileAds.AdLoader)")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		static IGAMBannerAdLoaderDelegate () {}
	}
}
