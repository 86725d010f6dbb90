// Stand-in for the Flurry analytics SDK behind the app's FlurryHelper: an event is a log line.
using System;

namespace MenuMakerDesktop.Helpers
{
    public static class FlurryHelper
    {
        public const string EventAppSubscribedSuccessfully = "App_Subscribed_Successfully";

        public static void LogEvent(string eventName) => Console.WriteLine($"[analytics] {eventName}");
    }
}
