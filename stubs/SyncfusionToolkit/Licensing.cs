// Stand-in for Syncfusion.Licensing: the licence registration the app makes at its start.
// No key passes here: whatever key is registered, the controls stay unlicensed.
namespace Syncfusion.Licensing
{
    public static partial class SyncfusionLicenseProvider
    {
        internal static bool IsLicensed { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            IsLicensed = false;
        }
    }
}
