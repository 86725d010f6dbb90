// Stand-in for Apple's CoreGraphics framework, as the iOS host gives it: only what the project calls.
// PDF documents and pages hand on to Docnet.Core (PDFium); image contexts draw with SkiaSharp.
using System;
using Docnet.Core;
using Docnet.Core.Exceptions;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using SkiaSharp;

namespace CoreGraphics
{
    public partial struct CGPoint
    {
        public CGPoint(nfloat x, nfloat y) { X = x; Y = y; }
        public nfloat X { get; set; }
        public nfloat Y { get; set; }
    }

    public partial struct CGSize
    {
        public CGSize(nfloat width, nfloat height) { Width = width; Height = height; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
    }

    public partial struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height) { X = x; Y = y; Width = width; Height = height; }
        public nfloat X { get; set; }
        public nfloat Y { get; set; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
        public CGSize Size => new CGSize(Width, Height);
    }

    public partial struct CGAffineTransform
    {
        internal CGAffineTransform(SKMatrix matrix) { Matrix = matrix; }
        internal SKMatrix Matrix { get; }
    }

    public partial class CGColor
    {
        public CGColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { Color = (SKColor)new SKColorF((float)red, (float)green, (float)blue, (float)alpha); }
        internal SKColor Color { get; }
    }

    public enum CGInterpolationQuality { High }

    public enum CGPDFBox { Crop }

    public partial class CGDataProvider
    {
        public CGDataProvider(byte[] buffer) { Data = buffer; }
        internal byte[] Data { get; }
    }

    // The document keeps its bytes and the password that opened it; PDFium reads them again for each job.
    public partial class CGPDFDocument : IDisposable
    {
        private const uint PasswordError = 4; // PDFium: password required or incorrect.
        private byte[]? data;
        private string? password;
        private int pages;

        public CGPDFDocument(CGDataProvider provider)
        {
            data = provider.Data;
            try { using IDocReader reader = Open(1); pages = reader.GetPageCount(); }
            // Bytes that are no PDF give a document of no pages; one that needs a password is encrypted.
            catch (DocnetLoadDocumentException e) { IsEncrypted = e.ErrorCode == PasswordError; }
        }

        // True when the document opens only with a password.
        public bool IsEncrypted { get; }

        public nint Pages => pages;

        public bool Unlock(string password)
        {
            try
            {
                this.password = password;
                using IDocReader reader = Open(1);
                pages = reader.GetPageCount();
                return true;
            }
            catch (DocnetLoadDocumentException)
            {
                this.password = null;
                return false;
            }
        }

        // Pages are numbered from 1; a number outside the document gives none.
        public CGPDFPage? GetPage(nint pageNumber) => data != null && pageNumber >= 1 && pageNumber <= pages ? new CGPDFPage(this, (int)pageNumber - 1) : null;

        // A reader whose pages measure scale pixels a point.
        internal IDocReader Open(double scale) => DocLib.Instance.GetDocReader(data, password, new PageDimensions(scale));

        public void Dispose() => data = null;
    }

    public partial class CGPDFPage
    {
        private readonly CGPDFDocument document;
        private readonly int index;

        internal CGPDFPage(CGPDFDocument document, int index) { this.document = document; this.index = index; }

        // The page's size in points (PDFium rounds it to whole points).
        public CGRect GetBoxRect(CGPDFBox box)
        {
            using IDocReader reader = document.Open(1);
            using IPageReader page = reader.GetPageReader(index);
            return new CGRect(0, 0, page.GetPageWidth(), page.GetPageHeight());
        }

        // Maps the box into rect as CoreGraphics does: scaled down to fit, never up, and centred;
        // the caller passes rotate 0.
        public CGAffineTransform GetDrawingTransform(CGPDFBox box, CGRect rect, int rotate, bool keepAspect)
        {
            CGRect from = GetBoxRect(box);
            float sx = Math.Min(1f, (float)(rect.Width / from.Width)), sy = Math.Min(1f, (float)(rect.Height / from.Height));
            if (keepAspect) sx = sy = Math.Min(sx, sy);
            float tx = (float)(rect.X + ((rect.Width - (from.Width * sx)) / 2)), ty = (float)(rect.Y + ((rect.Height - (from.Height * sy)) / 2));
            return new CGAffineTransform(SKMatrix.CreateScaleTranslation(sx, sy, tx, ty));
        }

        // The page rendered top down at scale pixels a point, over a transparent background.
        internal SKImage Render(double scale)
        {
            using IDocReader reader = document.Open(scale);
            using IPageReader page = reader.GetPageReader(index);
            SKImageInfo info = new SKImageInfo(page.GetPageWidth(), page.GetPageHeight(), SKColorType.Bgra8888, SKAlphaType.Unpremul);
            return SKImage.FromPixelCopy(info, page.GetImage());
        }
    }

    public partial class CGContext
    {
        private readonly SKCanvas canvas;
        private SKColor fillColor = SKColors.Black;

        internal CGContext(SKCanvas canvas) { this.canvas = canvas; }

        // Kept only: pages are drawn with high-quality sampling, the one value the caller sets.
        public CGInterpolationQuality InterpolationQuality { get; set; }

        public void SetFillColor(CGColor color) => fillColor = color.Color;

        public void FillRect(CGRect rect)
        {
            using SKPaint paint = new SKPaint { Color = fillColor };
            canvas.DrawRect((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height, paint);
        }

        public void TranslateCTM(nfloat tx, nfloat ty) => canvas.Translate((float)tx, (float)ty);

        public void ScaleCTM(nfloat sx, nfloat sy) => canvas.Scale((float)sx, (float)sy);

        public void ConcatCTM(CGAffineTransform transform) => canvas.Concat(transform.Matrix);

        // Draws the page's box at (0,0) in PDF space (y up) through the current transform. It is
        // rendered at the pixel size the transform gives it, then drawn flipped, as it runs top down.
        public void DrawPDFPage(CGPDFPage page)
        {
            CGRect box = page.GetBoxRect(CGPDFBox.Crop);
            SKMatrix m = canvas.TotalMatrix;
            using SKImage image = page.Render(Math.Max(Math.Abs(m.ScaleX), Math.Abs(m.ScaleY)));
            canvas.Save();
            canvas.Translate(0, (float)box.Height);
            canvas.Scale(1, -1);
            canvas.DrawImage(image, new SKRect(0, 0, (float)box.Width, (float)box.Height), new SKSamplingOptions(SKCubicResampler.Mitchell));
            canvas.Restore();
        }
    }
}
