// Stand-ins for CommunityToolkit.Maui and FFImageLoading.Maui (not served): the builder calls the
// app makes at its start. Their controls and image loaders are not used by the app.
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace FFImageLoading.Maui
{
    public static class MauiAppHostBuilderExtensions
    {
        public static MauiAppBuilder UseFFImageLoading(this MauiAppBuilder builder) => builder;
    }
}
