using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ViewportManager
    {
        private bool? isLandscapeViewport;

        /// <summary>Which neighbours of the current page the viewport shows.</summary>
        internal ScrollOptions ScrollOptions { get; } = new ScrollOptions();

        /// <summary>The zoom each page image was rendered at, by page number.</summary>
        internal Dictionary<int, double> ZoomStorage { get; } = new Dictionary<int, double>();

        /// <summary>The pages shown stretched from an image rendered at a lower zoom, by page number.</summary>
        internal Dictionary<int, double> LowQualityViewDataStorage { get; } = new Dictionary<int, double>();

        /// <summary>True while the viewport turns between portrait and landscape.</summary>
        internal bool IsChangingOrientation { get; private set; }

        /// <summary>Says that a page could not be drawn.</summary>
        internal ErrorIndicationView? ErrorIndicationView { get; set; }

        /// <summary>The zoom of the pages.</summary>
        internal double Zoom => this.m_zoomFactor;

        /// <summary>Keeps the event data on the current range of page instances; an empty range marks it cleared.</summary>
        private void CreatePageInstanceEventArgs()
        {
            this.m_pagesChangedEventArgs ??= new PagesChangedEventArgs(this.m_startPageIndex, this.m_endPageIndex, this.CurrentViewportInfo ?? new Dictionary<int, Rect>(), this);
            this.m_pagesChangedEventArgs.cleared = this.m_endPageIndex < this.m_startPageIndex;
        }

        /// <summary>Publishes the pages found in the viewport and asks for their contents.</summary>
        private void MethodsNeedToBeUpdated(Dictionary<int, Rect> viewportPages, int firstVisiblePage)
        {
            this.CurrentViewportInfo = viewportPages;
            if (firstVisiblePage > 0)
            {
                this.CurrentPageNumber = firstVisiblePage;
            }

            this.NotifyPropertyChanged(nameof(this.CurrentViewportInfo));
            this.UpdatePageContentsInfo();
        }

        private void UpdatePageContentsInfo()
        {
            this.InvokePageContentsRequest();
        }

        /// <summary>Notes whether the viewport turned between portrait and landscape since the last update.</summary>
        internal void UpdateViewOrientation()
        {
            bool isLandscape = this.m_viewportWidth > this.m_viewportHeight;
            this.IsChangingOrientation = this.isLandscapeViewport.HasValue && this.isLandscapeViewport != isLandscape;
            this.isLandscapeViewport = isLandscape;
        }

        internal void UpdatePageZoom(double pageZoom, bool isIntermediate)
        {
            this.IsZooming = isIntermediate;
            this.ZoomFactor = pageZoom;
            if (!isIntermediate)
            {
                this.InvokeZoomChanged();
            }
        }

        /// <summary>
        /// Takes the visible area of the document, in zoomed coordinates: the pages in it become the
        /// current viewport pages, the first of them the current page, and once the scroll rests
        /// their contents are asked for.
        /// </summary>
        internal void UpdateViewport(Rect viewport, double zoomFactor, double topMargin, bool isVerticallyIncreased, bool isIntermediate)
        {
            this.m_horizontalOffset = viewport.X;
            this.m_verticalOffset = viewport.Y - topMargin;
            this.m_viewportWidth = viewport.Width;
            this.m_viewportHeight = viewport.Height;
            this.ZoomFactor = zoomFactor;
            var visiblePages = new Dictionary<int, Rect>();
            foreach (var page in this.m_bounds)
            {
                var bounds = new Rect(page.Value.X * zoomFactor, page.Value.Y * zoomFactor, page.Value.Width * zoomFactor, page.Value.Height * zoomFactor);
                if (bounds.IntersectsWith(new Rect(this.m_horizontalOffset, this.m_verticalOffset, viewport.Width, viewport.Height)))
                {
                    visiblePages.Add(page.Key, bounds);
                }
            }

            if (visiblePages.Count > 0)
            {
                this.m_startPageIndex = visiblePages.Keys.Min();
                this.m_endPageIndex = visiblePages.Keys.Max();
                this.CurrentPageNumber = this.m_startPageIndex;
            }

            this.CurrentViewportInfo = visiblePages;
            this.NotifyPropertyChanged(nameof(this.CurrentViewportInfo));
            if (!isIntermediate)
            {
                this.UpdatePageContentsInfo();
            }

            this.ViewportChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Where the odd and even pages of a two-page spread stand at the current horizontal offset.</summary>
        internal OffsetX CalculateReverseOffsetX(ScrollOptions scrollOptions)
        {
            double spreadWidth = this.m_bounds.Count > 0 ? this.m_bounds[1].Width * 2 * this.m_zoomFactor : 0;
            double spread = spreadWidth > 0 ? this.HorizontalOffset / spreadWidth : 0;
            if (scrollOptions.IsCurrentAndPreviousPagesInViewport)
            {
                spread = System.Math.Max(0, spread - 0.5);
            }

            return new OffsetX { ReverseAsOdd = (spread * 2) + 1, ReverseAsEven = (spread * 2) + 2 };
        }

        /// <summary>Shows the page alone in the viewport.</summary>
        internal void ChangeVisiblePageView(int pageNumber)
        {
            this.CurrentPageNumber = pageNumber;
            if (this.m_bounds.TryGetValue(pageNumber, out var bounds))
            {
                this.CurrentViewportInfo = new Dictionary<int, Rect> { { pageNumber, bounds } };
                this.NotifyPropertyChanged(nameof(this.CurrentViewportInfo));
            }
        }
    }

    /// <summary>Says that a page could not be drawn, until the next zoom ends.</summary>
    internal class ErrorIndicationView : Label
    {
        internal ErrorIndicationView()
        {
            this.HorizontalOptions = LayoutOptions.Center;
            this.VerticalOptions = LayoutOptions.End;
            this.IsVisible = false;
        }

        internal void Show(string message)
        {
            this.Text = message;
            this.IsVisible = true;
        }

        internal void Hide()
        {
            this.IsVisible = false;
        }
    }

    /// <summary>Which neighbours of the current page the viewport shows.</summary>
    internal class ScrollOptions
    {
        internal bool IsCurrentAndNextPagesInViewport { get; set; }

        internal bool IsCurrentAndPreviousPagesInViewport { get; set; }
    }

    /// <summary>The page positions that a horizontal offset stands for in a two-page spread.</summary>
    internal class OffsetX
    {
        internal double ReverseAsOdd { get; set; }

        internal double ReverseAsEven { get; set; }
    }

    /// <summary>The viewport of the single-page layout.</summary>
    internal class SingleLayoutviewportManager : ViewportManager
    {
    }

    /// <summary>The viewport of the continuous two-page layout.</summary>
    internal class ContinuousdualpageViewportManager : ViewportManager
    {
    }
}
