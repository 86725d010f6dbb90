// Stands in for the Syncfusion PDF library's loaded page and text search (Syncfusion.Pdf.Parsing):
// page size and rotation from PDFsharp, text lines and match boxes from PdfPig (see Exporting.cs).
using System;
using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;
using SharpPage = PdfSharp.Pdf.PdfPage;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>A page of a loaded document.</summary>
    public class PdfLoadedPage
    {
        private readonly PdfLoadedDocument document;
        private PdfLoadedAnnotationCollection? annotations;

        internal PdfLoadedPage(PdfLoadedDocument document, int index, SharpPage page)
        {
            this.document = document;
            Index = index;
            Page = page;
            Geometry = new PageGeometry(page);
        }

        /// <summary>
        /// The size of the page as displayed, in points: its crop box (or media box), with width and
        /// height swapped when the page is turned by 90 or 270 degrees.
        /// </summary>
        public SizeF Size => new SizeF((float)Geometry.Width, (float)Geometry.Height);

        /// <summary>How far the page is turned clockwise when displayed.</summary>
        public PdfPageRotateAngle Rotation => Geometry.Rotation switch
        {
            90 => PdfPageRotateAngle.RotateAngle90,
            180 => PdfPageRotateAngle.RotateAngle180,
            270 => PdfPageRotateAngle.RotateAngle270,
            _ => PdfPageRotateAngle.RotateAngle0,
        };

        /// <summary>The text lines of the page in reading order (a new collection each time).</summary>
        public TextLineCollection TextLines => new TextLineCollection(document.Text.GetPage(Index));

        /// <summary>The page's annotations, form field widgets excepted.</summary>
        public PdfLoadedAnnotationCollection Annotations => annotations ??= new PdfLoadedAnnotationCollection(document, this);

        internal PdfLoadedDocument Document => document;

        internal int Index { get; }

        internal SharpPage Page { get; private set; }

        internal PageGeometry Geometry { get; private set; }

        internal void Rebind(SharpPage page)
        {
            Page = page;
            Geometry = new PageGeometry(page);
            annotations?.Rebind();
        }
    }

    /// <summary>Finds text on one page.</summary>
    public class PdfTextExtractor
    {
        private readonly PdfLoadedPage page;

        public PdfTextExtractor(PdfLoadedPage page)
        {
            this.page = page ?? throw new ArgumentNullException(nameof(page));
        }

        /// <summary>
        /// The boxes of every occurrence of <paramref name="text"/> on the page, in reading order, in
        /// page points with the origin at the top-left of the page as displayed and y downwards. A
        /// match does not run over the end of a line. The search ignores case unless
        /// <paramref name="options"/> has a flag named MatchCase set (the options may be any enum).
        /// </summary>
        public List<Rect> Find<TOptions>(string text, TOptions options)
            where TOptions : struct, Enum
        {
            bool matchCase = Enum.TryParse<TOptions>("MatchCase", out var flag)
                && !flag.Equals(default(TOptions))
                && options.HasFlag(flag);
            return page.Document.Text.GetPage(page.Index).Find(text, matchCase);
        }
    }
}
