using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PdfDocumentManager
    {
        /// <summary>
        /// The zoom of the pages as a factor (1 at 100 percent, 1.5 at 150); the viewer sets it as
        /// it zooms.
        /// </summary>
        internal double ZoomPercentage { get; set; } = 1d;

        /// <summary>The layout the viewer shows the pages in.</summary>
        internal PdfRenderer? Renderer { get; set; }

        /// <summary>How many view pixels a page point takes on the page (number from 1), at zoom 1.</summary>
        internal double GetZoomFactor(int pageNumber)
        {
            return this.Renderer!.GetPageZoomFactor(pageNumber);
        }

        /// <summary>The size of the page (index from 0) in view pixels, at the current zoom.</summary>
        internal Size GetPageSize(int pageIndex)
        {
            return this.Renderer!.GetScaledSize(pageIndex) * this.ZoomPercentage;
        }
    }
}
