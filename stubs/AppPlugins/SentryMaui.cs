// Stand-in for Sentry.Maui (not served): the builder call hands its options on to the served
// Sentry package's SDK.
using System;
using Microsoft.Maui.Hosting;
using Sentry;

namespace Sentry.Maui
{
    public static class SentryMauiAppBuilderExtensions
    {
        public static MauiAppBuilder UseSentry(this MauiAppBuilder builder, Action<SentryOptions> configureOptions)
        {
            var options = new SentryOptions();
            configureOptions(options);
            SentrySdk.Init(options);
            return builder;
        }
    }
}
