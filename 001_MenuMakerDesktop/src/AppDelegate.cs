using Foundation;

using MenuMakerDesktop.Messages;

using Sentry;
using Sentry.Maui;

using UIKit;

namespace MenuMakerDesktop;

[Register("AppDelegate")]
public partial class AppDelegate : MauiUIApplicationDelegate
{
    public AppDelegate()
    {
        SentrySdk.CaptureMessage("On iOS!");

        WeakReferenceMessengerT.Main.Register<RequestReviewMessage>(this, async message =>
        {
            // Asking for a review inside a window scene needs iOS 14 or later; older systems
            // ignore the message.
            if (OperatingSystem.IsIOSVersionAtLeast(14))
            {
                UIKit.UIWindowScene? windowScene = null;

                // Only a scene in the foreground and active can show the prompt, so the first such
                // scene is used.
                foreach (UIKit.UIWindowScene? scene in UIKit.UIApplication.SharedApplication.ConnectedScenes)
                    if (scene.ActivationState == UIKit.UISceneActivationState.ForegroundActive)
                    {
                        windowScene = scene;
                        SentrySdk.CaptureMessage("What the h*** is happening, but we got the window scene.");
                        break;
                    }

                // Without such a scene, no review is requested and the case is reported to Sentry.
                if (windowScene != null)
                    await IntentsAPI.SKStoreReviewController.RequestReviewAsync(windowScene);
                                else
                    SentrySdk.CaptureMessage("What the h*** is happening, but we didn't get the window scene.");
            }
        });
    }

    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();

    /// <summary>The ads SDK starts with the app; its answer comes to CompletionHandler.</summary>
    public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
    {
        RenviTra.Google.MobileAds.MobileAds.SharedInstance.Start(CompletionHandler);
        return base.FinishedLaunching(application, launchOptions);
    }

    private void CompletionHandler(RenviTra.Google.MobileAds.GADInitializationStatus status)
    {
    }
}
