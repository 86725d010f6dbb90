using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SfInteractiveScrollViewExt
    {
        private System.Timers.Timer? dataRequestTimer;

        /// <summary>The viewer whose pages this view scrolls.</summary>
        internal CalvaRo? PdfViewer
        {
            get => this.pdfViewer ?? (this.Parent as PdfViewerScrollView)?.PdfViewer;
            set => this.pdfViewer = value;
        }

        private CalvaRo? pdfViewer;

        internal ViewportManager? ViewportManager => (this.Parent as PdfViewerScrollView)?.ViewportManager;

        /// <summary>The canvas the pages are drawn on.</summary>
        internal PdfPagesView? DrawingCanvas => this.Content as PdfPagesView;

        internal PdfRequestHandlerDispatcher? PdfRequestHandlerDispatcher => this.PdfViewer?.RequestHandlerDispatcher;

        /// <summary>Where the content stands against the viewport: minus the scroll offsets.</summary>
        internal (double x, double y) ComputedContentPosition => (-this.ScrollX, -this.ScrollY);

        /// <summary>The scroll view's default limits: the viewer's zoom range, scrolling both ways.</summary>
        private void AssignDefaultInertia()
        {
            this.MinZoomFactor = Constants.MinimumMinMaxValue / 100d;
            this.MaxZoomFactor = Constants.MaximumMinMaxValue / 100d;
            this.ScrollMode = Syncfusion.Maui.Core.Internals.ScrollMode.Both;
        }

        private void PerformDataRequest(PdfRequestHandlerDispatcher dispatcher)
        {
            dispatcher.Dispatch();
        }

        /// <summary>Asks for the page images once the scrolling has rested for a moment.</summary>
        internal void RequestData()
        {
            this.StopDataRequestTimer();
            this.dataRequestTimer = new System.Timers.Timer(100) { AutoReset = false };
            this.dataRequestTimer.Elapsed += this.OnDataRequestTimerElapsed;
            this.dataRequestTimer.Start();
        }

        /// <summary>The content took a new size: the scroll view scrolls over all of it.</summary>
        private void RequestLayout()
        {
            if (this.DrawingCanvas != null)
            {
                this.ContentSize = this.DrawingCanvas.CanvasSize;
            }

            this.InvalidateMeasure();
        }

        /// <summary>Goes to the page, from its number counted from 1.</summary>
        internal void PagingScroll(long pageNumber)
        {
            this.PdfViewer?.GoToPage((int)pageNumber);
        }
    }

    /// <summary>
    /// Hides the scroll head while a zoom is in progress and shows it again after.
    /// </summary>
    internal static class ZoomEventThumb
    {
        internal static void WireEventHandler(SfInteractiveScrollViewExt scrollView)
        {
            scrollView.ZoomStarted += OnZoomStarted;
            scrollView.ZoomEnded += OnZoomEnded;
        }

        internal static void UnWireEventHandler(SfInteractiveScrollViewExt scrollView)
        {
            scrollView.ZoomStarted -= OnZoomStarted;
            scrollView.ZoomEnded -= OnZoomEnded;
        }

        private static void OnZoomStarted(object? sender, Syncfusion.Maui.Core.Internals.ZoomEventArgs e)
            => ((sender as SfInteractiveScrollViewExt)?.Parent as PdfViewerScrollView)?.ScrollThumb.CanShow(false);

        private static void OnZoomEnded(object? sender, Syncfusion.Maui.Core.Internals.ZoomEventArgs e)
        {
            if (sender is SfInteractiveScrollViewExt scrollView && scrollView.Parent is PdfViewerScrollView parent)
            {
                parent.ScrollThumb.CanShow(scrollView.ContentSize.Height > scrollView.ViewportSize.Height);
            }
        }
    }

    internal partial class SinglePageScrollView
    {
        private Point panStartPoint;

        private PointF panStartScrollOffset;

        private bool isScrolling;

        private bool isRestricted;

        private PdfPageView? translatedPageView;

        private double translationX;

        private double translationDelta;

        private double scaleX = 1;

        private double scaleY = 1;

        private int swipePageNumber;

        private Direction translationXDirection;

        private Direction swipeDirection;

        /// <summary>The way the view may not scroll past the page edge while zoomed.</summary>
        private Direction scrollDirectionRestrictionBy;

        private PageViewController? zoomControllerSource;

        /// <summary>The pages this view shows and the moves between them.</summary>
        internal PageViewController? ViewController => this.PdfViewer == null ? null : this.zoomControllerSource ??= new PageViewController(this.PdfViewer, this);

        /// <summary>The zoom of the shown page.</summary>
        internal PageViewController? ZoomController => this.ViewController;

        private PageViewController? zoomController => this.ViewController;

        internal PdfRenderer? PdfRenderer => this.PdfViewer?.PdfRenderer;

        internal PdfLoadedDocument? PdfDocument => this.PdfViewer?.DocumentManager?.LoadedDocument;

        /// <summary>The view the page is shown in.</summary>
        private SfInteractiveScrollViewExt Canvas => this;

        private PageLayoutMode PageLayoutMode
        {
            get => this.PdfViewer!.PageLayoutMode;
            set => this.PdfViewer!.PageLayoutMode = value;
        }

        /// <summary>Scrolls back to the page's start, where the restriction allows.</summary>
        private void ResetScrollPosition()
        {
            double x = this.scrollDirectionRestrictionBy == Direction.Left ? this.ScrollX : 0;
            this.ScrollTo(x, 0);
        }

        /// <summary>Settles the page moved by a swipe: it and its neighbours go back in place, at the page's scale.</summary>
        private void SwipeEnd(PdfPageView? pageView)
        {
            if (pageView != null)
            {
                pageView.TranslationX = this.translationX;
                pageView.ScaleX = this.scaleX;
                pageView.ScaleY = this.scaleY;
            }

            foreach (var page in this.ViewController!.PageViews.Where(page => page != pageView))
            {
                page.TranslationX = 0;
            }

            this.translatedPageView = null;
        }

        /// <summary>Slides the page out the way it was swiped, then settles the new page.</summary>
        private async Task PageSwipeEnd(PdfPageView? pageView, Direction direction, double velocity = 0)
        {
            if (pageView != null)
            {
                uint length = velocity == 0 ? 250u : (uint)Math.Clamp(250000 / Math.Abs(velocity), 50, 250);
                await pageView.TranslateTo(direction == Direction.Left ? -this.Width : this.Width, pageView.TranslationY, length);
            }

            this.translationX = 0;
            this.SwipeEnd(pageView);
        }

        /// <summary>A swipe is not taken while the page is scrolled inside its own width.</summary>
        private bool CanRestrictSwipe(Point point)
        {
            return this.ContentSize.Width > this.ViewportSize.Width && this.ScrollX > 0 && this.ScrollX < this.ContentSize.Width - this.ViewportSize.Width;
        }

        /// <summary>Centres a two-page spread across the view at the zoom.</summary>
        private void UpdateTwoPageViewOffsetX(int pageIndex, double zoom)
        {
            if (this.ViewController!.IsTwoPageView && this.PdfRenderer != null)
            {
                double spreadWidth = this.PdfRenderer.GetScaledSize(pageIndex).Width * 2 * zoom;
                this.ScrollTo(Math.Max(0, (spreadWidth - this.ViewportSize.Width) / 2), this.ScrollY);
            }
        }

        /// <summary>A pan across goes to the next page (to the left) or the previous one (to the right).</summary>
        private void NavigatePageBySwipeIfNeeded(double diffX, double width)
        {
            this.swipeDirection = diffX < 0 ? Direction.Left : diffX > 0 ? Direction.Right : Direction.None;
            if (width > 0)
            {
                this.NavigatePageBySwipe(-diffX * 1000 / width);
            }
            else
            {
                this.NavigatePageByPan();
            }
        }

        /// <summary>Takes touches again after a pause.</summary>
        internal void UserInteractionEnabled()
        {
            this.InputTransparent = false;
        }

        /// <summary>Stops taking touches, so that the page stays put.</summary>
        internal void StopScrolling()
        {
            this.InputTransparent = true;
        }
    }

    /// <summary>
    /// The pages the single-page view shows and the moves between them; the zoom it shows them at.
    /// </summary>
    internal class PageViewController
    {
        private readonly CalvaRo pdfViewer;

        private readonly SfInteractiveScrollViewExt scrollView;

        internal PageViewController(CalvaRo pdfViewer, SfInteractiveScrollViewExt scrollView)
        {
            this.pdfViewer = pdfViewer;
            this.scrollView = scrollView;
        }

        internal List<PdfPageView> PageViews => this.pdfViewer.DocumentManager?.Pages ?? new List<PdfPageView>();

        internal int PageCount => this.pdfViewer.PageCount;

        internal bool IsTwoPageView => this.pdfViewer.PageLayoutMode == PageLayoutMode.TwoPage;

        internal double Zoom => this.scrollView.ZoomFactor;

        /// <summary>The index of the shown page, from 0.</summary>
        internal int CurrentIndex => Math.Max(0, this.pdfViewer.PageNumber - 1);

        internal bool GoToNextPage(ViewportManager? viewportManager) => this.GoTo(this.pdfViewer.PageNumber + 1, viewportManager);

        internal bool GoToPreviousPage(ViewportManager? viewportManager) => this.GoTo(this.pdfViewer.PageNumber - 1, viewportManager);

        private bool GoTo(int pageNumber, ViewportManager? viewportManager)
        {
            if (pageNumber < 1 || pageNumber > this.PageCount)
            {
                return false;
            }

            this.pdfViewer.GoToPage(pageNumber);
            viewportManager?.ChangeVisiblePageView(pageNumber);
            return true;
        }
    }

    /// <summary>
    /// The way a swipe or a translation goes.
    /// </summary>
    internal enum Direction
    {
        None,
        Left,
        Right
    }

    internal static class PageNumberExtensions
    {
        internal static bool IsEven(this int number) => number % 2 == 0;

        internal static bool IsOdd(this int number) => number % 2 != 0;
    }
}
