/*
 * Wraps IGADRTBAdapter; its one method, named CompletionHandler, forwards
 * collectSignalsForRequestParameters:completionHandler: with the request parameters and handler to
 * InvokeMethod.
 */
using Foundation;
using ObjCRuntime;
using System.Runtime.CompilerServices;
using UIKit;

namespace RenviTra.Google.MobileAds {
	internal sealed class GADRTBAdapterWrapper : BaseWrapper, IGADRTBAdapter
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[Export ("collectSignalsForRequestParameters:completionHandler:")]
		public void CompletionHandler (GADRTBRequestParameters @params, GADRTBSignalCompletionHandler completionHandler)
		{
			// The handler is only passed on; it is not called here.
			NSObject retval = this.InvokeMethod ("collectSignalsForRequestParameters:completionHandler:", @params, completionHandler);

		}

	}
}
