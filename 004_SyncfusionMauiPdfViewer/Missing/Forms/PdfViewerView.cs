using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The layout the form widgets read to place their drop-down lists. Page bounds are in page
    /// units (view units divided by the zoom), the scroll offset in view units.
    /// </summary>
    internal partial class PdfViewerView
    {
        /// <summary>
        /// Gets the control the view shows the pages of.
        /// </summary>
        internal CalvaRo Control => this.ScrollView.PdfViewer;

        /// <summary>
        /// How far the pages are scrolled across and down.
        /// </summary>
        internal Point scrollOffset => new Point(this.ScrollView.ScrollView.ScrollX, this.ScrollView.ScrollView.ScrollY);

        /// <summary>
        /// Where each page sits in the laid-out document, by page index.
        /// </summary>
        internal PageLayoutInfo[]? docLayout => this.Control.PdfRenderer?.GetPageBounds().OrderBy(page => page.Key).Select(page => new PageLayoutInfo { bound = page.Value }).ToArray();

        /// <summary>
        /// The views of the pages on screen, from the top.
        /// </summary>
        internal List<PdfPageView> visibleBounds => this.Control.BehaviourService.VisiblePageViews.OrderBy(page => page.PageNumber).ToList();

        /// <summary>
        /// The index of the current page.
        /// </summary>
        internal int pageNumber => this.Control.PageNumber - 1;
    }

    /// <summary>
    /// Where one page sits in the laid-out document.
    /// </summary>
    internal struct PageLayoutInfo
    {
        internal Rect bound;
    }
}
