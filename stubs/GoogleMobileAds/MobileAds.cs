// Stand-in for the native Google Mobile Ads SDK's shared object (GADMobileAds), under the name the
// binding gives it: the binding's definition MobileAds (src/Api.cs in 002) has no class, and is
// internal to the binding, so this class takes its name. The SDK is an ad service and is not
// rebuilt: it fetches no ads and has no mediation adapters. A start is answered as the binding's
// trampoline for the start's block shows: the completion handler is called with an
// initialisation status.
using Foundation;

namespace RenviTra.Google.MobileAds
{
    public partial class MobileAds : NSObject
    {
        public static MobileAds SharedInstance { get; } = new MobileAds();

        // startWithCompletionHandler: the handler may be null.
        // The host's log tells whose handler the answer went to.
        public void Start(GADInitializationCompletionHandler completionHandler)
        {
            completionHandler?.Invoke(new InitializationStatus());
            if (completionHandler != null)
                System.Console.WriteLine($"[ads] started; answered {completionHandler.Method.DeclaringType?.Name}.{completionHandler.Method.Name}");
        }

        // The status of a start: no adapter was started.
        sealed class InitializationStatus : NSObject, GADInitializationStatus
        {
            public NSDictionary<NSString, GADAdapterStatus> AdapterStatusesByClassName { get; } = new NSDictionary<NSString, GADAdapterStatus>();
        }
    }
}
