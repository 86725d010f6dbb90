/*
 * Event argument classes that wrap an AdSize or an NSError, so that banner and size-delegate
 * events can pass them to their handlers.
 */
using System;
using System.Drawing;

using AppTrackingTransparency;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace RenviTra.Google.MobileAds
{
    public class AdSizeDelegateSizeEventArgs : EventArgs
    {
        public AdSizeDelegateSizeEventArgs (AdSize size) { Size = size; }

        public AdSize Size { get; set; }
    }

    public class BannerViewErrorEventArgs : EventArgs
    {
        public BannerViewErrorEventArgs (NSError error) { Error = error; }

        /// <summary>
        /// Stored as given by the constructor, with no null check, and settable afterwards.
        /// </summary>
        public NSError Error { get; set; }
    }
}
