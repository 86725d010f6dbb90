using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Lays the pages out one under another, fitted into the view, and says how big each one is.
    /// </summary>
    internal class PdfRenderer
    {
        /// <summary>The room between two pages and round the document.</summary>
        internal const double PageSpacing = 8;

        private readonly IReadOnlyList<Size> pageSizes;

        internal PdfRenderer(IReadOnlyList<Size> pageSizes)
        {
            this.pageSizes = pageSizes;
        }

        /// <summary>The size one point of a page takes in the view at zoom 1.</summary>
        internal double DefaultZoom { get; private set; } = 1;

        internal int PageCount => this.pageSizes.Count;

        /// <summary>Fits the widest page into the width of the view, or the largest page into the whole view.</summary>
        internal void Fit(Size viewportSize, ZoomMode zoomMode)
        {
            if (this.pageSizes.Count == 0 || viewportSize.Width <= 0)
            {
                return;
            }

            double width = this.pageSizes.Max(size => size.Width), height = this.pageSizes.Max(size => size.Height);
            double fitWidth = (viewportSize.Width - (2 * PageSpacing)) / width;
            this.DefaultZoom = zoomMode == ZoomMode.FitToPage && viewportSize.Height > 0 ? Math.Min(fitWidth, (viewportSize.Height - (2 * PageSpacing)) / height) : fitWidth;
        }

        /// <summary>The zoom that fits a page, from its number counted from 1.</summary>
        internal double GetPageZoomFactor(int pageNumber) => this.DefaultZoom;

        /// <summary>The size of a page in the view at zoom 1, from its index counted from 0.</summary>
        internal Size GetScaledSize(int pageIndex) => this.pageSizes[Math.Clamp(pageIndex, 0, this.pageSizes.Count - 1)] * this.DefaultZoom;

        /// <summary>The width and height of all pages with the room round them, at zoom 1.</summary>
        internal Size DocumentSize
        {
            get
            {
                double width = 0, height = PageSpacing;
                for (int index = 0; index < this.pageSizes.Count; index++)
                {
                    var size = this.GetScaledSize(index);
                    width = Math.Max(width, size.Width);
                    height += size.Height + PageSpacing;
                }

                return new Size(width + (2 * PageSpacing), height);
            }
        }

        /// <summary>Where each page stands at zoom 1, by page number counted from 1: centred across, one under another.</summary>
        internal Dictionary<int, Rect> GetPageBounds()
        {
            var bounds = new Dictionary<int, Rect>();
            double documentWidth = this.DocumentSize.Width, top = PageSpacing;
            for (int index = 0; index < this.pageSizes.Count; index++)
            {
                var size = this.GetScaledSize(index);
                bounds.Add(index + 1, new Rect((documentWidth - size.Width) / 2, top, size.Width, size.Height));
                top += size.Height + PageSpacing;
            }

            return bounds;
        }
    }

    /// <summary>
    /// The view of the control: its toolbar above the scrolled pages.
    /// </summary>
    internal partial class PdfViewerView : Grid
    {
        internal PdfViewerView(CalvaRo pdfViewer)
        {
            this.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            this.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            this.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            this.RowDefinitions.Add(new RowDefinition(GridLength.Star));
            this.ScrollView = new PdfViewerScrollView(pdfViewer);
            this.Add(this.ScrollView, 0, 3);
        }

        internal PdfViewerScrollView ScrollView { get; }

        /// <summary>Shows a toolbar above the pages.</summary>
        internal void SetToolbar(View? toolbar)
        {
            foreach (var old in this.Children.OfType<View>().Where(child => this.GetRow(child) == 0).ToList())
            {
                this.Children.Remove(old);
            }

            if (toolbar != null)
            {
                this.Add(toolbar, 0, 0);
            }
        }

        /// <summary>Shows the annotation toolbar under the toolbar.</summary>
        internal void SetAnnotationToolbar(View annotationToolbar)
        {
            this.Add(annotationToolbar, 0, 1);
        }

        /// <summary>Shows the search bar between the toolbars and the pages.</summary>
        internal void SetSearchBar(View searchBar)
        {
            this.Add(searchBar, 0, 2);
        }
    }

    /// <summary>
    /// The area that scrolls and zooms the pages: the scroll view over the pages, the scroll head
    /// that tells the page, and the viewport that says which pages are in sight.
    /// </summary>
    internal class PdfViewerScrollView : Grid
    {
        internal PdfViewerScrollView(CalvaRo pdfViewer)
        {
            this.PdfViewer = pdfViewer;
            this.ViewportManager = new ViewportManager();
            this.PagesView = new PdfPagesView(pdfViewer);
            this.ScrollThumb = new ScrollHeadView(pdfViewer.PageLayoutMode, pdfViewer) { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, IsVisible = false };
            this.ZoomIndicator = new ZoomIndicator();
            this.PageCountLabel = new PageCountLabelView { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, Margin = new Thickness(PdfRenderer.PageSpacing) };
            this.PageCountLabel.CreateLabels();
            pdfViewer.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(CalvaRo.PageNumber) || e.PropertyName == nameof(CalvaRo.PageCount))
                {
                    this.PageCountLabel.SetPageNumberLabelText(pdfViewer.PageNumber);
                    this.PageCountLabel.SetPageCountLabelText(pdfViewer.PageCount);
                }
            };
            this.ViewportManager.ErrorIndicationView = new ErrorIndicationView();
            this.ScrollView = new SfInteractiveScrollViewExt { Content = this.PagesView };
            this.Children.Add(this.ScrollView);
            this.Children.Add(this.ScrollThumb);
            this.Children.Add(this.ZoomIndicator);
            this.Children.Add(this.PageCountLabel);
            this.Children.Add(this.ViewportManager.ErrorIndicationView);
            this.PageNavigationDialog = new PageNavigationDialog { ParentView = pdfViewer, IsVisible = false };
            this.PageNavigationErrorDialog = new PageNavigationErrorDialog { ParentView = pdfViewer, IsVisible = false };
            this.ScrollThumb.PageNavigationDialog = this.PageNavigationDialog;
            this.PasswordDialog = new PasswordDialog { ParentView = pdfViewer, IsVisible = false };
            this.Children.Add(this.PageNavigationDialog);
            this.Children.Add(this.PasswordDialog);
            this.Children.Add(this.PageNavigationErrorDialog);
            this.ScrollView.AssignViewportManager(this.ViewportManager);
            this.ViewportManager.PageContentsRequested += (sender, e) => pdfViewer.RequestPageContents();
            this.ScrollView.WireZoomEvents();
        }

        internal CalvaRo PdfViewer { get; }

        internal ViewportManager ViewportManager { get; }

        /// <summary>The scroll view of the continuous layout.</summary>
        internal SfInteractiveScrollViewExt ScrollView { get; }

        /// <summary>The pages, laid out on one canvas.</summary>
        internal PdfPagesView PagesView { get; }

        /// <summary>The scroll view of the single-page layout, while it shows.</summary>
        internal View? SinglePageScrollView => this.PdfViewer.SinglePageScrollView;

        internal ScrollHeadView ScrollThumb { get; }

        /// <summary>Asks for a page number to go to, when the scroll head is tapped.</summary>
        internal PageNavigationDialog PageNavigationDialog { get; }

        /// <summary>Asks for the password of a protected document.</summary>
        internal PasswordDialog PasswordDialog { get; }

        /// <summary>Says that a page number is not in the document.</summary>
        internal PageNavigationErrorDialog PageNavigationErrorDialog { get; }

        internal ZoomIndicator ZoomIndicator { get; }

        /// <summary>Shows the current page and the page count, as "2/5".</summary>
        internal PageCountLabelView PageCountLabel { get; }

        /// <summary>Shows the zoom on a slider, where one is given.</summary>
        internal ZoomIndicator? PdfViewerZoomSlider { get; set; }

        /// <summary>True when the scroll head sits at the scroll view's edge rather than inside the page.</summary>
        internal bool IsAdjust => this.ScrollView.ContentSize.Width <= this.ScrollView.ViewportSize.Width;

        /// <summary>How far the pages are scrolled across.</summary>
        internal double HorizontalOffset => this.ScrollView.ScrollX;

        /// <summary>True while a page number entered by the user is being gone to.</summary>
        internal bool IsPagenavigation { get; set; }

        /// <summary>Scrolls to the offsets the viewport asks for.</summary>
        internal void ResetVisiblePages()
        {
            this.ScrollView.ScrollTo(this.ViewportManager.HorizontalOffset, this.ViewportManager.VerticalOffset);
        }
    }

    /// <summary>
    /// The canvas the pages are drawn on: each page view stands at its place at the current zoom.
    /// </summary>
    internal class PdfPagesView : AbsoluteLayout
    {
        internal PdfPagesView(CalvaRo pdfViewer)
        {
            this.PdfViewerRef = pdfViewer;
            this.BaseWidgetDrawingController = new WidgetDrawingController(this);
        }

        internal CalvaRo PdfViewerRef { get; }

        internal WidgetDrawingController BaseWidgetDrawingController { get; }

        /// <summary>The size of the whole document at the current zoom.</summary>
        internal Size CanvasSize
        {
            get => new Size(this.WidthRequest, this.HeightRequest);
            set
            {
                this.WidthRequest = value.Width;
                this.HeightRequest = value.Height;
            }
        }

        internal IEnumerable<PdfPageView> PageViews => this.Children.OfType<PdfPageView>();

        /// <summary>The page views inside the viewport area.</summary>
        internal IEnumerable<PdfPageView> VisiblePageViews => this.PageViews.Where(page => page.IsVisible && AbsoluteLayout.GetLayoutBounds(page).IntersectsWith(this.PdfViewerRef.ViewportArea));

        /// <summary>Puts the page views at their places at the zoom.</summary>
        internal void Arrange(Dictionary<int, Rect> pageBounds, double zoomFactor)
        {
            foreach (var page in this.PageViews)
            {
                page.IsVisible = pageBounds.TryGetValue(page.PageNumber, out var bounds);
                AbsoluteLayout.SetLayoutBounds(page, new Rect(bounds.X * zoomFactor, bounds.Y * zoomFactor, bounds.Width * zoomFactor, bounds.Height * zoomFactor));
            }
        }
    }

    /// <summary>
    /// Keeps the form widgets drawn over the pages in step with the pan.
    /// </summary>
    internal class WidgetDrawingController
    {
        private readonly PdfPagesView pagesView;

        internal WidgetDrawingController(PdfPagesView pagesView)
        {
            this.pagesView = pagesView;
        }

        /// <summary>Draws the visible pages' widgets again at the pages' new places.</summary>
        internal void RedrawForPan()
        {
            foreach (var page in this.pagesView.VisiblePageViews)
            {
                page.InvalidateMeasure();
            }
        }

        /// <summary>Puts pages moved by a swipe back in their places.</summary>
        internal void Reset()
        {
            foreach (var page in this.pagesView.PageViews)
            {
                page.TranslationX = 0;
            }
        }
    }

    /// <summary>
    /// Hands the requests for page images that a scroll or zoom leaves to the viewer.
    /// </summary>
    internal class PdfRequestHandlerDispatcher
    {
        private readonly CalvaRo pdfViewer;

        internal PdfRequestHandlerDispatcher(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        internal void Dispatch() => this.pdfViewer.Dispatcher.Dispatch(this.pdfViewer.RenderVisiblePages);
    }

    /// <summary>
    /// Shows the zoom, in percent, while it changes.
    /// </summary>
    internal class ZoomIndicator : Label
    {
        internal ZoomIndicator()
        {
            this.HorizontalOptions = LayoutOptions.Center;
            this.VerticalOptions = LayoutOptions.Center;
            this.IsVisible = false;
        }

        internal void WireEventHandler(SfInteractiveScrollViewExt scrollView)
        {
            scrollView.ZoomChanged += this.OnZoomChanged;
            scrollView.ZoomEnded += this.OnZoomEnded;
        }

        internal void UnWireEventHandler(SfInteractiveScrollViewExt scrollView)
        {
            scrollView.ZoomChanged -= this.OnZoomChanged;
            scrollView.ZoomEnded -= this.OnZoomEnded;
        }

        private void OnZoomChanged(object? sender, Syncfusion.Maui.Core.Internals.ZoomEventArgs e)
        {
            this.Text = Math.Round(((SfInteractiveScrollViewExt)sender!).ZoomFactor * 100) + "%";
            this.IsVisible = true;
        }

        private void OnZoomEnded(object? sender, Syncfusion.Maui.Core.Internals.ZoomEventArgs e)
        {
            this.IsVisible = false;
        }
    }

    /// <summary>
    /// A scroll view that scrolls across, keeping its place when told to.
    /// </summary>
    internal class HorizontalScrollView : ScrollView
    {
        internal HorizontalScrollView()
        {
            this.Orientation = ScrollOrientation.Horizontal;
        }

        /// <summary>True when the scroll position is to be kept while the content changes.</summary>
        internal bool AllowStateRestore { get; set; }
    }
}
