using System;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ViewportManager
    {
        /// <summary>Occurs when an annotation was added to a page.</summary>
        internal event EventHandler<AnnotationEventArgs> AnnotationAdded;

        /// <summary>True while the pages are being zoomed.</summary>
        internal bool IsZooming { get; set; }

        /// <summary>A point on a page, in the page's pixels at the zoom, as page points.</summary>
        internal Point GetScaledPoint(double x, double y)
        {
            // The annotations' renderer scales as the pages do; without one, a zoom of 0 is the
            // unloaded state: no zoom applies.
            double scale = AnnotationConstants.ZoomFactor * (this.Renderer?.ZoomLevel ?? (this.m_zoomFactor == 0 ? 1 : this.m_zoomFactor));
            return new Point(x / scale, y / scale);
        }

        internal Point GetScaledPoint(PointF point) => this.GetScaledPoint(point.X, point.Y);

        internal void OnAnnotationAdded(AnnotationEventArgs e)
        {
            this.AnnotationAdded?.Invoke(this, e);
        }

        /// <summary>The bounds of the page at the zero-based index.</summary>
        internal Rect GetPageRect(int pageIndex) => this.m_bounds[pageIndex];

        /// <summary>The gap between one page and the next; none when one page shows at a time.</summary>
        internal double GetPagePadding(CalvaRo viewer)
        {
            return viewer.PageLayoutMode == PageLayoutMode.Single || this.m_bounds.Count < 2
                ? 0
                : this.m_bounds[1].Top - this.m_bounds[0].Bottom;
        }
    }
}
