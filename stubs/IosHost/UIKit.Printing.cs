// Stand-in for UIKit's printing (UIPrintInteractionController, UIPrintInfo) and Foundation's
// NSData.FromStream, as the iOS host gives them to the PDF viewer's print service. No printer is
// here: the print controller prints a line saying what it would print (its job name, or "document",
// and for a PDF its page count).
using System.IO;
using Foundation;

namespace Foundation
{
    public partial class NSData
    {
        /// <summary>The bytes of the stream from its current position to its end.</summary>
        public static NSData FromStream(Stream stream)
        {
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            return new NSData(memory.ToArray());
        }

        /// <summary>The bytes, as they are held.</summary>
        internal byte[] Data => pinnedBytes;
    }
}

namespace UIKit
{
    public enum UIPrintInfoOutputType : long
    {
        General,
        Photo,
        Grayscale,
        PhotoGrayscale,
    }

    /// <summary>How a print job is described: its name and the kind of output.</summary>
    public partial class UIPrintInfo : NSObject
    {
        /// <summary>A new description with the default values.</summary>
        public static UIPrintInfo PrintInfo => new UIPrintInfo();

        public UIPrintInfoOutputType OutputType { get; set; }

        public string JobName { get; set; } = string.Empty;
    }

    public delegate void UIPrintInteractionCompletionHandler(UIPrintInteractionController printInteractionController, bool completed, NSError error);

    /// <summary>The print dialog: prints a line for the item it would print and completes at once.</summary>
    public partial class UIPrintInteractionController : NSObject
    {
        public static UIPrintInteractionController SharedPrintController { get; } = new UIPrintInteractionController();

        public NSObject PrintingItem { get; set; }

        public UIPrintInfo PrintInfo { get; set; }

        public bool Present(bool animated, UIPrintInteractionCompletionHandler completion)
        {
            var name = string.IsNullOrEmpty(PrintInfo?.JobName) ? "document" : PrintInfo.JobName;
            // A PDF is told by its pages as CoreGraphics reads them.
            var size = PrintingItem is NSData data ? $"{new CoreGraphics.CGPDFDocument(new CoreGraphics.CGDataProvider(data.Data)).Pages} pages, {data.Length} bytes" : PrintingItem?.GetType().Name ?? "nothing";
            NSRunLoop.Main?.Output.WriteLine($"[print] {name} ({size}, {PrintInfo?.OutputType ?? UIPrintInfoOutputType.General})");
            completion?.Invoke(this, true, null);
            return true;
        }
    }
}
