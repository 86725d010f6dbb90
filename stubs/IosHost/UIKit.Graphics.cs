// Stand-in for Apple's UIKit image drawing, as the iOS host gives it: UIGraphics image contexts,
// UIScreen and UIImage, only what the project calls. Contexts are SkiaSharp bitmaps; SkiaSharp
// encodes the PNG data.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;
using SkiaSharp;

namespace UIKit
{
    public static partial class UIGraphics
    {
        [ThreadStatic]
        private static Stack<(SKBitmap Bitmap, SKCanvas Canvas, CGContext Context)>? contexts;

        // A context of size points at scale pixels a point, top left first, as UIKit draws.
        public static void BeginImageContextWithOptions(CGSize size, bool opaque, nfloat scale)
        {
            SKBitmap bitmap = new SKBitmap(new SKImageInfo((int)Math.Ceiling((double)(size.Width * scale)), (int)Math.Ceiling((double)(size.Height * scale)), SKColorType.Rgba8888, opaque ? SKAlphaType.Opaque : SKAlphaType.Premul));
            SKCanvas canvas = new SKCanvas(bitmap);
            canvas.Clear();
            canvas.Scale((float)scale);
            (contexts ??= new()).Push((bitmap, canvas, new CGContext(canvas)));
        }

        public static CGContext? GetCurrentContext() => contexts?.Count > 0 ? contexts.Peek().Context : null;

        public static UIImage? GetImageFromCurrentImageContext() => contexts?.Count > 0 ? new UIImage(SKImage.FromBitmap(contexts.Peek().Bitmap)) : null;

        public static void EndImageContext()
        {
            if (contexts?.Count > 0)
            {
                var (bitmap, canvas, _) = contexts.Pop();
                canvas.Dispose();
                bitmap.Dispose();
            }
        }
    }

    public partial class UIScreen : NSObject
    {
        public static UIScreen? MainScreen { get; } = new UIScreen();

        // A headless screen: one pixel a point.
        public nfloat Scale => 1;
    }

    public partial class UIImage : NSObject
    {
        private readonly SKImage image;

        internal UIImage(SKImage image) { this.image = image; }

        public NSData? AsPNG()
        {
            using SKData? png = image.Encode(SKEncodedImageFormat.Png, 100);
            return png == null ? null : new NSData(png.ToArray());
        }
    }
}
