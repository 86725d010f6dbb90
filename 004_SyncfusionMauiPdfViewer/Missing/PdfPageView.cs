using Microsoft.Maui.Controls;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// One page of the document: its rendered image, with the page's annotations, form fields and
    /// links laid over it.
    /// </summary>
    internal partial class PdfPageView : AbsoluteLayout
    {
        internal PdfPageView(int pageNumber, PdfLoadedPage? loadedPage)
        {
            this.PageNumber = pageNumber;
            this.loadedPage = loadedPage;
            this.ContentView = new PdfPageContentView();
            AbsoluteLayout.SetLayoutBounds(this.ContentView, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(this.ContentView, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
            this.Children.Add(this.ContentView);
        }

        /// <summary>The number of the page, from 1.</summary>
        internal int PageNumber { get; }

        /// <summary>The page of the loaded document.</summary>
        internal PdfLoadedPage? loadedPage;

        /// <summary>The rendered image of the page.</summary>
        internal PdfPageContentView ContentView { get; }
    }
}
