using CommunityToolkit.Maui;

using MenuMakerDesktop.Messages;

using Syncfusion.Maui.Core.Hosting;



using Sentry.Maui;

using FFImageLoading.Maui;
using System.Diagnostics.CodeAnalysis;

using MenuMakerDesktop.ViewModels;

namespace MenuMakerDesktop
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .UseFFImageLoading()
                .UseSentry(options => {
                    // The DSN is the only required setting.
                    options.Dsn = "https://PUBLIC_KEY@sentry.example/0";

                    options.MaxAttachmentSize = 20971520;
                });

            builder
            .UseMauiCommunityToolkit()
            .ConfigureSyncfusionCore()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("DIN-Cond-Medium.otf", "MyriadSetwoc");
                    fonts.AddFont("TradeGothicLHOblique.ttf", "TradeGothic");
#if WINDOWS
                    fonts.AddFont("Segoe MDL2 Assets.ttf", "MaterialDesignIcons");
#else
                    fonts.AddFont("MaterialDesignIconsDesktop.ttf", "MaterialDesignIcons");
#endif
                });

            return builder.Build();
        }
    }
}
