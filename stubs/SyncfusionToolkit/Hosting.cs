// Stand-in for Syncfusion.Maui.Core.Hosting: the builder call that sets up the toolkit's controls.
using Microsoft.Maui.Hosting;

namespace Syncfusion.Maui.Core.Hosting
{
    public static partial class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder)
        {
            return builder;
        }
    }
}
