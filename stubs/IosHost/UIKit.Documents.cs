// Stand-in for UIKit's image views, windows, document picker and presented view controllers, and
// Foundation's file URLs, data files and file coordinator, as the iOS host gives them: only what
// the project calls. A document picker asks on the host's output for the location to pick and
// takes the next line of standard input as the file path; no line (or an empty one) cancels it.
using System;
using System.IO;
using CoreGraphics;
using Foundation;
using SkiaSharp;

namespace UIKit
{
    public partial class UIScreen
    {
        /// <summary>The size of the host's screen, in points.</summary>
        public CGRect Bounds => new CGRect(0, 0, 1280, 800);
    }

    public partial class UIImage
    {
        public static UIImage? LoadFromData(NSData data)
        {
            SKImage? image = SKImage.FromEncodedData(data.ToArray());
            return image == null ? null : new UIImage(image);
        }

        public NSData? AsJPEG(nfloat compressionQuality)
        {
            using SKData? jpeg = image.Encode(SKEncodedImageFormat.Jpeg, (int)Math.Round((double)compressionQuality * 100));
            return jpeg == null ? null : new NSData(jpeg.ToArray());
        }
    }

    public partial class UIImageView : UIView
    {
        public UIImage? Image { get; set; }
    }

    public partial class UIWindow : UIView
    {
        public UIViewController? RootViewController { get; set; }
    }

    public partial class UIApplication
    {
        public UIWindow? KeyWindow { get; } = new UIWindow { RootViewController = new UIViewController() };
    }

    public partial class UIViewController
    {
        /// <summary>Shows the controller; a document picker is answered from the host's input.</summary>
        public async void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action? completionHandler)
        {
            if (viewControllerToPresent is UIDocumentPickerViewController picker)
            {
                NSRunLoop loop = NSRunLoop.Main;
                loop.Output.WriteLine($"[picker] {string.Join(", ", Array.ConvertAll(picker.Urls, url => url.Path))}: path to pick");
                string? path = await loop.ReadLineAsync();
                picker.Answer(string.IsNullOrWhiteSpace(path) ? null : NSUrl.FromFilename(path.Trim()));
            }

            completionHandler?.Invoke();
        }
    }

    public class UIDocumentPickedAtUrlsEventArgs : EventArgs
    {
        public UIDocumentPickedAtUrlsEventArgs(NSUrl[] urls) { Urls = urls; }

        public NSUrl[] Urls { get; }
    }

    public partial class UIDocumentPickerViewController : UIViewController
    {
        public UIDocumentPickerViewController(NSUrl[] urls, bool asCopy) { Urls = urls; }

        internal NSUrl[] Urls { get; }

        public event EventHandler<UIDocumentPickedAtUrlsEventArgs>? DidPickDocumentAtUrls;

        public event EventHandler? WasCancelled;

        internal void Answer(NSUrl? picked)
        {
            if (picked == null)
                WasCancelled?.Invoke(this, EventArgs.Empty);
            else
                DidPickDocumentAtUrls?.Invoke(this, new UIDocumentPickedAtUrlsEventArgs(new[] { picked }));
        }
    }

    public partial class UIDocumentPickerDelegate : NSObject
    {
        public virtual void WasCancelled(UIDocumentPickerViewController controller) { }

        public virtual void DidPickDocument(UIDocumentPickerViewController controller, NSUrl[] urls) { }

        public virtual void DidPickDocument(UIDocumentPickerViewController controller, NSUrl url) { }
    }
}

namespace Foundation
{
    public partial class NSUrl
    {
        private readonly string path;

        private NSUrl(string path) { this.path = path; }

        public static NSUrl FromFilename(string path) => new NSUrl(System.IO.Path.GetFullPath(path));

        public string? Path => path;

        public string? RelativePath => path;

        public string? PathExtension => System.IO.Path.GetExtension(path).TrimStart('.');

        public string? Scheme => "file";

        public NSUrl AppendPathComponent(string component) => new NSUrl(System.IO.Path.Combine(path, component));

        public NSUrl Append(string component, bool isDirectory) => AppendPathComponent(component);

        /// <summary>Files here need no security scope: access is always granted.</summary>
        public bool StartAccessingSecurityScopedResource() => true;
    }

    public partial class NSData
    {
        public static NSData FromArray(byte[] bytes) => new NSData(bytes);

        public byte[] ToArray() => (byte[])pinnedBytes.Clone();

        public bool Save(NSUrl url, bool atomically, out NSError? error)
        {
            error = null;
            File.WriteAllBytes(url.Path!, pinnedBytes);
            return true;
        }
    }

    public partial class NSFileCoordinator : NSObject
    {
        /// <summary>Nothing else writes the host's files: the writer runs at once on the URL.</summary>
        public void CoordinateWrite(NSUrl url, int options, out NSError? error, Action<NSUrl> writer)
        {
            error = null;
            writer(url);
        }
    }
}
