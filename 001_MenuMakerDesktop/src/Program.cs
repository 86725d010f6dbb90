namespace MenuMakerDesktop;

using Syncfusion.Licensing;

using System.Runtime.Versioning;

using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

using Foundation;

using UIKit;

public class Program
{
    static void Main(string[] args)
    {
        // Runs before UIApplication.Main, so the license is registered before any Syncfusion
        // control loads.
        SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");

        UIApplication.Main(args, null, typeof(AppDelegate));
    }
}
