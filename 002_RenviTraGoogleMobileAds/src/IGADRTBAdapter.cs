/*
 * Binds an Objective-C protocol as a C# interface that also extends IGADMediationAdapter.
 * Implementers must answer the selector collectSignalsForRequestParameters:completionHandler:,
 * which appears in C# as CompletionHandler. The result goes back through the supplied
 * GADRTBSignalCompletionHandler, not a return value.
 */
namespace RenviTra.Google.MobileAds {
	public interface IGADRTBAdapter : ObjCRuntime.INativeObject, System.IDisposable, IGADMediationAdapter {

		// @required -(void)collectSignalsForRequestParameters:(RenviTra.Google.MobileAds.GADRTBRequestParameters * _Nonnull)params completionHandler:(RenviTra.Google.MobileAds.GADRTBSignalCompletionHandler _Nonnull)completionHandler;
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.RequiredMemberAttribute]
		[Foundation.ExportAttribute ("collectSignalsForRequestParameters:completionHandler:")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		void CompletionHandler (GADRTBRequestParameters @params, GADRTBSignalCompletionHandler completionHandler);

		/// <summary>
		/// Static form of the same member that takes the implementing object explicitly as This,
		/// plus the same two arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		internal static void _CompletionHandler (IGADRTBAdapter This, GADRTBRequestParameters @params, GADRTBSignalCompletionHandler completionHandler) {}

		/// <summary>
		/// DynamicDependency names CompletionHandler so the trimmer keeps that member even when no
		/// managed code calls it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Diagnostics.CodeAnalysis.DynamicDependency ("CompletionHandler(RenviTra.Google.MobileAds.GADRTBRequestParameters,RenviTra.Google.MobileAds.GADRTBSignalCompletionHandler)")]
		[ObjCRuntime.BindingImplAttribute (ObjCRuntime.BindingImplOptions.GeneratedCode | ObjCRuntime.BindingImplOptions.Optimizable)]
		static IGADRTBAdapter () {}
	}
}
