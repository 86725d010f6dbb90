using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        private readonly PdfViewerView pdfViewerView;

        private CancellationTokenSource? renderCancellation;

        /// <summary>Initializes a new instance of the <see cref="CalvaRo"/> class.</summary>
        public CalvaRo()
        {
            this.AnnotationSettings = new AnnotationSettings { PdfViewer = this };
            this.RequestHandlerDispatcher = new PdfRequestHandlerDispatcher(this);
            this.pdfViewerView = new PdfViewerView(this);
            this.Children.Add(this.pdfViewerView);
            this.PrimaryToolbar = new PrimaryToolbarViewDesktop(this);
            this.PrimaryToolbar.AddItems(new Dictionary<string, string>
            {
                ["Navigation_Id"] = "Outline",
                ["Page_Up_Id"] = "Previous page",
                ["Page_Down_Id"] = "Next page",
                ["Page_No_Id"] = "Page number",
                ["Zoom_Out_Id"] = "Zoom out",
                ["Zoom_In_Id"] = "Zoom in",
                ["PageViewMode_Id"] = "Page layout",
                ["Search_Id"] = "Search",
                ["Annotation_Id"] = "Annotations",
                ["Print_Document_Id"] = "Print",
            }, true, true);
            this.PrimaryToolbar.TrailingView.Insert(new ZoomToolbarItem(this), 1);
            this.PrimaryToolbar.WireItems();
            this.pdfViewerView.SetToolbar(this.PrimaryToolbar);
            this.InitializeAnnotationToolbar();
            this.InitializeTextSearch();
            this.InitializeTextSelection();
            this.InitializeOutline();
            this.SizeChanged += (sender, e) => this.RefreshPdfPageSize();
            this.PropertyChanged += this.OnViewerPropertyChanged;
        }

        /// <summary>The toolbar over the pages: page up and down, the page entry, zoom out and in.</summary>
        internal PrimaryToolbarViewDesktop PrimaryToolbar { get; }

        /// <summary>The manager of the loaded document.</summary>
        internal PdfDocumentManager? DocumentManager { get; private set; }

        /// <summary>Lays the pages out and sizes them.</summary>
        internal PdfRenderer? PdfRenderer { get; private set; }

        internal PdfViewerScrollView ScrollView => this.pdfViewerView.ScrollView;

        /// <summary>The canvas the pages are drawn on.</summary>
        internal PdfPagesView DrawingCanvas => this.ScrollView.PagesView;

        /// <summary>Knows which page views are in sight.</summary>
        internal PdfPagesView BehaviourService => this.ScrollView.PagesView;

        /// <summary>The layout that holds the scrolled pages.</summary>
        internal PdfViewerScrollView D_ParentLayout => this.ScrollView;

        /// <summary>The scroll view of the single-page layout, while it shows.</summary>
        internal SinglePageScrollView? SinglePageScrollView { get; private set; }

        internal PdfRequestHandlerDispatcher RequestHandlerDispatcher { get; }

        /// <summary>The part of the document in sight, in zoomed coordinates.</summary>
        internal Rect ViewportArea { get; set; }

        internal bool IsSwiping { get; set; }

        internal bool IsJumping { get; set; }

        internal bool IsZooming { get; set; }

        internal bool IgnoreScrollEffect { get; set; }

        internal bool IsScrollDecelerationRunning { get; set; }

        internal bool IsScrollToOffSet { get; set; }

        internal bool IsFormFieldItemFocused { get; set; }

        /// <summary>True when the current page fits into the view whole.</summary>
        internal bool IsCurrentPageFit => this.PdfRenderer != null && this.PageNumber > 0
            && this.PdfRenderer.GetScaledSize(this.PageNumber - 1).Height * this.ZoomFactor <= this.ScrollView.ScrollView.ViewportSize.Height;

        private void OnDocumentSourceChanged(object? documentSource)
        {
            this.UnloadDocument();
            if (documentSource != null)
            {
                this.LoadDocument(documentSource, null);
            }
        }

        /// <summary>Opens the document through a document manager of its own.</summary>
        private void LoadDocument(object documentSource, string? password)
        {
            var documentManager = new PdfDocumentManager { annotationsLoader = this.AnnotationsLoader, DeviceDensity = 1, PageSizeMultiplier = 1 };
            this.AnnotationsLoader.Settings = this.AnnotationSettings;
            this.AnnotationsLoader.SetDocumentManager(documentManager);
            documentManager.DocumentLoadingCompleted += this.OnDocumentLoadingCompleted;
            documentManager.DocumentLoadingFailed += (sender, e) => this.DocumentLoadFailed?.Invoke(this, e);
            documentManager.PasswordRequested += (sender, e) => this.OnPasswordRequested(documentSource, e);
            documentManager.PasswordVerified += (sender, e) => this.ScrollView.PasswordDialog.IsOpen = false;
            this.DocumentManager = documentManager;
            documentManager.LoadDocument(documentSource, password);
        }

        /// <summary>
        /// The document asks for a password: a handler of <see cref="PasswordRequested"/> may give it;
        /// else the password dialog asks for it, and shows that a password it gave was wrong.
        /// </summary>
        private void OnPasswordRequested(object documentSource, PasswordRequestedEventArgs e)
        {
            e.DocumentSource = documentSource;
            this.PasswordRequested?.Invoke(this, e);
            var passwordDialog = this.ScrollView.PasswordDialog;
            if (e.Handled)
            {
                if (e.Password != null)
                {
                    this.Dispatcher.Dispatch(() => this.DocumentManager?.LoadDocument(documentSource, e.Password));
                }
            }
            else if (passwordDialog.IsOpen)
            {
                passwordDialog.NotifyInvalidPassword();
            }
            else
            {
                passwordDialog.PasswordSubmitted += OnPasswordSubmitted;
                passwordDialog.CloseRequested += OnPasswordDialogClosed;
                passwordDialog.IsOpen = true;
            }

            // Opened once the dialog has cleared its box, so that a wrong password's error stays.
            void OnPasswordSubmitted(object? sender, EventArgs args) => this.Dispatcher.Dispatch(() => this.DocumentManager?.LoadDocument(documentSource, passwordDialog.Password));

            void OnPasswordDialogClosed(object? sender, EventArgs args)
            {
                passwordDialog.PasswordSubmitted -= OnPasswordSubmitted;
                passwordDialog.CloseRequested -= OnPasswordDialogClosed;
            }
        }

        private void OnDocumentLoadingCompleted(object? sender, DocumentLoadedEventArgs e)
        {
            var documentManager = this.DocumentManager!;
            this.PdfRenderer = new PdfRenderer(Enumerable.Range(0, documentManager.PageCount).Select(index => (Size)documentManager.LoadedDocument.Pages[index].Size).ToList());
            documentManager.Renderer = this.PdfRenderer;
            this.ViewModel.TextSearchHelper.Manager.AssignDocumentManager(documentManager);
            for (int pageNumber = 1; pageNumber <= documentManager.PageCount; pageNumber++)
            {
                var pageView = new PdfPageView(pageNumber, documentManager.LoadedDocument.Pages[pageNumber - 1]);
                var annotationLayer = new AnnotationContainerExt(pageNumber, this.AnnotationSettings);
                AbsoluteLayout.SetLayoutBounds(annotationLayer, new Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(annotationLayer, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
                pageView.Children.Add(annotationLayer);
                this.AttachTextSelection(documentManager, pageView, annotationLayer);
                documentManager.Pages.Add(pageView);
                this.AttachAnnotations(pageView, annotationLayer);
                this.DrawingCanvas.Children.Add(pageView);
            }

            this.LoadFormWidgets();
            this.PageCount = e.PageCount;
            this.PageNumber = 1;
            this.ScrollView.PageNavigationDialog.MaximumPage = e.PageCount;
            this.ScrollView.ViewportManager.PageCount = e.PageCount;
            this.RefreshPdfPageSize();
            this.DocumentLoaded?.Invoke(this, e);
        }

        /// <summary>Unloads the shown document: its pages, images and annotations go.</summary>
        private void UnloadDocument()
        {
            this.renderCancellation?.Cancel();
            this.renderCancellation = null;
            if (this.DocumentManager != null)
            {
                this.DocumentManager.annotationsLoader.Unload();
                this.DocumentManager.UnloadCurrentDocument();
                this.DocumentManager.Dispose();
                foreach (var page in this.DocumentManager.Pages)
                {
                    page.ContentView.DisposeSource();
                }

                this.DocumentManager = null;
            }

            this.DrawingCanvas.Children.Clear();
            // The selection went with the pages: the picked tool's toolbar shows, if any.
            this.ShowAnnotationKindToolbar(this.AnnotationToolbarHelper.AnnotationType);
            this.ScrollView.ViewportManager.Unload();
            this.ScrollView.ViewportManager.ZoomStorage.Clear();
            this.PdfRenderer = null;
            this.PageCount = 0;
            this.PageNumber = 0;
        }

        private void OnViewerPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.ZoomMode))
            {
                this.RefreshPdfPageSize();
            }
            else if (e.PropertyName == nameof(this.ZoomFactor))
            {
                this.CurrentScrollView.ZoomFactor = this.ZoomFactor;
                this.FrameAllPages();
            }
            else if (e.PropertyName == nameof(this.PageLayoutMode))
            {
                this.ApplyPageLayoutMode();
            }
        }

        /// <summary>The scroll view the pages show in: the single-page one while that layout is on.</summary>
        private SfInteractiveScrollViewExt CurrentScrollView => (SfInteractiveScrollViewExt?)this.SinglePageScrollView ?? this.ScrollView.ScrollView;

        /// <summary>
        /// Shows the pages one under another in the scroll view, or one at a time in a single-page
        /// scroll view, which takes the canvas of the pages while it shows.
        /// </summary>
        private void ApplyPageLayoutMode()
        {
            var continuous = this.ScrollView.ScrollView;
            if (this.PageLayoutMode == PageLayoutMode.Continuous && this.SinglePageScrollView != null)
            {
                this.ScrollView.Children.Remove(this.SinglePageScrollView);
                this.SinglePageScrollView.Content = null!;
                this.SinglePageScrollView = null;
                continuous.Content = this.DrawingCanvas;
                continuous.IsVisible = true;
            }
            else if (this.PageLayoutMode != PageLayoutMode.Continuous && this.SinglePageScrollView == null)
            {
                continuous.Content = null!;
                continuous.IsVisible = false;
                this.SinglePageScrollView = new SinglePageScrollView(continuous.Width, continuous.Height) { PdfViewer = this, ViewportManager = this.ScrollView.ViewportManager, ZoomFactor = this.ZoomFactor };
                this.ScrollView.Children.Insert(0, this.SinglePageScrollView);
                this.SinglePageScrollView.Content = this.DrawingCanvas;
            }

            this.FrameAllPages();
        }

        /// <summary>Fits the pages to the view again, as its size or the zoom mode asks.</summary>
        internal void RefreshPdfPageSize()
        {
            if (this.PdfRenderer == null)
            {
                return;
            }

            this.PdfRenderer.Fit(this.CurrentScrollView.ViewportSize, this.ZoomMode);
            this.ScrollView.ViewportManager.ZoomStorage.Clear();
            this.FrameAllPages();
        }

        /// <summary>Places every page at the current zoom and scrolls over the whole document.</summary>
        internal void FrameAllPages()
        {
            if (this.PdfRenderer == null)
            {
                return;
            }

            var bounds = this.PdfRenderer.GetPageBounds();
            if (this.SinglePageScrollView != null && this.PageNumber > 0)
            {
                // The page alone, at the start of the canvas.
                var page = bounds[this.PageNumber];
                bounds = new Dictionary<int, Rect> { { this.PageNumber, new Rect(PdfRenderer.PageSpacing, PdfRenderer.PageSpacing, page.Width, page.Height) } };
            }

            this.ScrollView.ViewportManager.PagesBoundsInfo = bounds;
            this.DrawingCanvas.Arrange(bounds, this.ZoomFactor);
            var size = new Size(bounds.Values.Max(page => page.Right), bounds.Values.Max(page => page.Bottom)) + new Size(PdfRenderer.PageSpacing, PdfRenderer.PageSpacing);
            var scrollView = this.CurrentScrollView;
            scrollView.UpdateContentSize(size.Width * this.ZoomFactor, size.Height * this.ZoomFactor);
            scrollView.ScrollTo(scrollView.ScrollX, scrollView.ScrollY);
        }

        /// <summary>Zooms the pages to the factor.</summary>
        internal void DoZoom(float zoomFactor)
        {
            this.ZoomFactor = zoomFactor;
        }

        /// <summary>Follows a scroll or zoom: the area in sight and the page at its top.</summary>
        internal void UpdateScrollOrZoomProperty(float scrollX, float scrollY, float zoomFactor, double contentWidth)
        {
            if (this.DocumentManager != null)
            {
                this.DocumentManager.ZoomPercentage = zoomFactor;
            }

            var viewportSize = this.ScrollView.ScrollView.ViewportSize;
            this.ViewportArea = new Rect(scrollX, scrollY, viewportSize.Width, viewportSize.Height);
            if (this.PdfRenderer == null)
            {
                return;
            }

            if (this.SinglePageScrollView == null && this.ScrollView.ViewportManager.CurrentPageNumber > 0)
            {
                this.PageNumber = this.ScrollView.ViewportManager.CurrentPageNumber;
            }
        }

        /// <summary>The area in sight changed; once the scrolling ends the pages in it are drawn.</summary>
        internal void RefreshAreaChanged(bool isScrollEnd)
        {
            if (isScrollEnd)
            {
                this.DrawingCanvas.BaseWidgetDrawingController.RedrawForPan();
            }
        }

        /// <summary>In the single-page layout, shows the pages beside the current one as the scroll head moves.</summary>
        internal void UpdatePagesOnScrolling()
        {
            this.ScrollView.ViewportManager.ChangeVisiblePageView(this.PageNumber);
            this.CurrentScrollView.RequestData();
        }

        /// <summary>A scroll ended: the pages in sight are drawn.</summary>
        internal void EndScroll()
        {
            this.RefreshAreaChanged(true);
        }

        /// <summary>Scrolls the page, from its number counted from 1, to the top of the view.</summary>
        internal void GoToPage(int pageNumber)
        {
            if (this.PdfRenderer == null || pageNumber < 1 || pageNumber > this.PageCount)
            {
                return;
            }

            this.IsJumping = true;
            if (this.SinglePageScrollView != null)
            {
                this.PageNumber = pageNumber;
                this.FrameAllPages();
                this.SinglePageScrollView.ScrollTo(0, 0);
            }
            else
            {
                var bounds = this.PdfRenderer.GetPageBounds()[pageNumber];
                this.ScrollView.ScrollView.ScrollTo(this.ScrollView.ScrollView.ScrollX, (bounds.Top - PdfRenderer.PageSpacing) * this.ZoomFactor);
                this.PageNumber = pageNumber;
            }

            this.IsJumping = false;
        }

        /// <summary>Says that the page number asked for is not in the document.</summary>
        internal void ShowPageNavigationError()
        {
            this.ScrollView.PageNavigationErrorDialog.SetContent("Error", Constants.PageNoOutOfRange);
            this.ScrollView.PageNavigationErrorDialog.IsOpen = true;
        }

        /// <summary>Asks for the images of the pages in sight, once the scroll view rests.</summary>
        internal void RequestPageContents() => this.CurrentScrollView.RequestData();

        internal void HidePageNavigationDialog()
        {
            this.ScrollView.PageNavigationDialog.IsOpen = false;
        }

        /// <summary>Draws each page in sight that has no image at the current zoom yet.</summary>
        internal async void RenderVisiblePages()
        {
            var documentManager = this.DocumentManager;
            if (documentManager?.PageContentManager == null || this.PdfRenderer == null)
            {
                return;
            }

            this.renderCancellation ??= new CancellationTokenSource();
            var token = this.renderCancellation.Token;
            var zoomStorage = this.ScrollView.ViewportManager.ZoomStorage;
            double scale = this.PdfRenderer.DefaultZoom * this.ZoomFactor;
            foreach (var page in this.BehaviourService.VisiblePageViews.ToList())
            {
                if (zoomStorage.TryGetValue(page.PageNumber, out var renderedScale) && renderedScale == scale)
                {
                    continue;
                }

                zoomStorage[page.PageNumber] = scale;
                try
                {
                    page.ContentView.SetSource(await documentManager.PageContentManager.GetPageImageAsync(page.PageNumber - 1, (float)scale, token));
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception exception)
                {
                    zoomStorage.Remove(page.PageNumber);
                    this.ScrollView.ViewportManager.ErrorIndicationView?.Show($"Page {page.PageNumber} could not be drawn: {exception.Message}");
                }
            }
        }
    }
}
