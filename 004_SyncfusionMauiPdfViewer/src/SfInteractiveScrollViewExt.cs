/*
 * Extends the interactive scroll view so its zoom and scroll gestures drive the PDF viewer and the
 * parent scroll view's viewport manager. Zoom start marks the viewer as zooming and clears cached
 * view data, and each zoom change is forwarded to the viewer. Zoom end and most scrolls recompute
 * page zoom and the visible viewport through UpdateViewportManagerData. Zoom end then raises
 * ZoomChangingCompleted. Many members reach the parent PdfViewerScrollView by casting Parent, so
 * they expect to be hosted inside one. Subscriptions made at construction and in WireZoomEvents
 * are undone by Dispose.
 */
using System;
using System.Diagnostics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SfInteractiveScrollViewExt : SfInteractiveScrollView
    {
        /// <summary>
        /// Occurs when the zooming operation is completed.
        /// </summary>
        internal event EventHandler<EventArgs>? ZoomChangingCompleted;

        internal SfInteractiveScrollViewExt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default inertia is assigned before any handler is attached. The viewport manager
        /// subscription here happens only if Parent is already a PdfViewerScrollView with a
        /// manager. AssignViewportManager is the other route to the same subscription, and using
        /// both subscribes the handler twice.
        /// </summary>
        private void InitializeComponent()
        {
            AssignDefaultInertia();
            ZoomStarted += OnZoomStarted;
            ZoomChanged += OnZoomChanged;
            ZoomEnded += OnZoomEnded;
            ScrollChanged += OnScrollChanged;
            var viewportManager = (this.Parent as PdfViewerScrollView)?.ViewportManager;
            if (viewportManager != null)
            {
                viewportManager.ScrollRequested += this.OnViewportManagerScrollRequested;
            }
        }

        /// <summary>
        /// Pushes the current zoom and scroll position into the parent's viewport manager.
        /// isIntermediate is passed through to the page zoom and viewport updates, and only a
        /// final, non-intermediate call also refreshes the viewer's area.
        /// </summary>
        void UpdateViewportManagerData(bool isIntermediate, bool isVerticallyIncreased = false)
        {
            // Effective page zoom is the renderer's default zoom scaled by this view's zoom
            // factor, e.g. default 0.5 and factor 2 give 1.0. PdfViewer, its renderer and a
            // PdfViewerScrollView parent are all required here.
            var pageZoom = PdfViewer!.PdfRenderer!.DefaultZoom * this.ZoomFactor;
            var parent = (Parent as PdfViewerScrollView)!;
            parent.ViewportManager!.UpdateViewOrientation();
            parent.ViewportManager.UpdatePageZoom(pageZoom, isIntermediate);

            // Negating the computed content position gives the viewport origin: position (−120,
            // −300) with a 400×800 viewport yields the rect (120, 300, 400, 800).
            Rect viewport = new
                Rect(-ComputedContentPosition.x, -ComputedContentPosition.y, ViewportSize.Width, ViewportSize.Height);
            if (DrawingCanvas != null && DrawingCanvas.PdfViewerRef != null)
            {
                DrawingCanvas.PdfViewerRef.ViewportArea = viewport;
            }

            parent.ViewportManager.UpdateViewport(viewport, ZoomFactor, 0, isVerticallyIncreased, isIntermediate);
            // isScrollEnd is true only when the viewer is not zooming and no single-page scroll
            // view exists.
            if (!isIntermediate && Parent is PdfViewerScrollView scrollView && scrollView.PdfViewer != null)
            {
                bool isScrollEnd = !scrollView.PdfViewer.IsZooming;
                if (scrollView.PdfViewer.SinglePageScrollView != null)
                {
                    isScrollEnd = false;
                }
                scrollView.PdfViewer.RefreshAreaChanged(isScrollEnd);
            }
        }

        /// <summary>
        /// Empties the manager's low-quality view data and zoom storages before the gesture changes
        /// the scale. Does nothing when the viewer or manager is missing.
        /// </summary>
        void OnZoomStarted(object? sender, ZoomEventArgs e)
        {
            var pdfViewer = PdfViewer;
            if (pdfViewer is null || ViewportManager is null)
                return;

            pdfViewer.IsZooming = true;
            pdfViewer.IsScrollToOffSet = false;
            ViewportManager.LowQualityViewDataStorage.Clear();
            ViewportManager.ZoomStorage.Clear();
        }

        /// <summary>
        /// Forwards every intermediate zoom factor to the viewer as a float. Viewport data is
        /// recomputed only at zoom end or on scroll.
        /// </summary>
        void OnZoomChanged(object? sender, ZoomEventArgs e)
        {
            var pdfViewer = PdfViewer;
            if (pdfViewer is null || ViewportManager is null)
                return;

            pdfViewer.DoZoom((float)ZoomFactor);
        }
        /// <summary>
        /// Runs a final viewport update and hides any error indication view before raising
        /// ZoomChangingCompleted, so subscribers see the settled viewport. The manager must be set
        /// here.
        /// </summary>
        [DebuggerStepThrough]
        void OnZoomEnded(object? sender, ZoomEventArgs e)
        {
            UpdateViewportManagerData(false);
            ViewportManager!.ErrorIndicationView?.Hide();
            ZoomChangingCompleted?.Invoke(this, EventArgs.Empty);
        }

        #region Private Method

        /// <summary>
        /// Fires one pending data request through the dispatcher and then stops the timer. While no
        /// dispatcher is set, the timer is left running.
        /// </summary>
        void OnDataRequestTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            if (PdfRequestHandlerDispatcher is not null)
            {
                PerformDataRequest(PdfRequestHandlerDispatcher);
                StopDataRequestTimer();
            }
        }

        /// <summary>
        /// With content 1200 wide and viewport 400 the maximum ScrollX is 800. At 800 or beyond,
        /// the viewport update is skipped unless the viewer is jumping or swiping; at 0 or below
        /// 800 it runs. The viewer always receives the new scroll, zoom and content width.
        /// </summary>
        internal void OnScrollChanged(object? sender, ScrollChangedEventArgs e)
        {
            var pdfViewer = (Parent as PdfViewerScrollView)?.PdfViewer;
            if (ScrollX == 0 || ScrollX < (ContentSize.Width - ViewportSize.Width) || pdfViewer!.IsJumping || pdfViewer.IsSwiping)
            {
                UpdateViewportManagerData(false);
            }

            this.PdfViewer?.UpdateScrollOrZoomProperty((float)ScrollX, (float)ScrollY, (float)ZoomFactor, ContentSize.Width);
        }

        /// <summary>
        /// Each call adds another subscription to the given manager's scroll requests.
        /// </summary>
        internal void AssignViewportManager(ViewportManager viewportManager)
        {
            viewportManager.ScrollRequested += this.OnViewportManagerScrollRequested;
        }

        void OnSinglePageScrollRequested(object? sender, EventArgs e)
        {
        }
        /// <summary>
        /// Resume and pause are forwarded to the parent's single-page scroll view; without such a
        /// view they do nothing.
        /// </summary>
        void OnResumeScrollRequested(object? sender, EventArgs e)
        {
            ((Parent as PdfViewerScrollView)?.SinglePageScrollView as SinglePageScrollView)?.UserInteractionEnabled();
        }

        void OnPauseScrollRequested(object? sender, EventArgs e)
        {
            ((Parent as PdfViewerScrollView)?.SinglePageScrollView as SinglePageScrollView)?.StopScrolling();
        }

        /// <summary>
        /// Invalidates measure before scrolling, so the new offset is applied together with a fresh
        /// layout.
        /// </summary>
        internal void ScrollToWithoutEvent(double x, double y)
        {
            this.InvalidateMeasure();
            this.ScrollTo(x, y);
        }

        internal void UpdateContentSize(double width, double height)
        {
            if (DrawingCanvas != null)
            {
                DrawingCanvas.CanvasSize = new Size(width, height);
                if (DrawingCanvas.BaseWidgetDrawingController != null)
                {
                    DrawingCanvas.BaseWidgetDrawingController.RedrawForPan();
                }
            }

#pragma warning disable CA1416 // Validate platform compatibility
            RequestLayout();
#pragma warning restore CA1416 // Validate platform compatibility
        }

        /// <summary>
        /// Activate and Unload only toggle visibility; handlers and state stay in place.
        /// </summary>
        internal void Activate()
        {
            this.IsVisible = true;
        }

        internal void Unload()
        {
            this.IsVisible = false;
        }

        /// <summary>
        /// Nothing happens without a parent. The zoom indicator must exist, while the slider and
        /// scroll thumb are optional.
        /// </summary>
        internal void WireZoomEvents()
        {
            if (Parent is null)
                return;

            (Parent as PdfViewerScrollView)!.PdfViewerZoomSlider?.WireEventHandler(this);
            (Parent as PdfViewerScrollView)!.ZoomIndicator!.WireEventHandler(this);
            ZoomEventThumb.WireEventHandler(this);
            (Parent as PdfViewerScrollView)!.ScrollThumb?.WireEventHandler(this);
        }

        /// <summary>
        /// Adjusts orientation to the viewport's aspect only for continuous dual-page or
        /// single-layout managers, and only when no single-page scroll view exists.
        /// </summary>
        internal void AllowUserInteraction()
        {
            if(this.PdfViewer!.SinglePageScrollView is not null || !((Parent as PdfViewerScrollView)!.ViewportManager is ContinuousdualpageViewportManager || (Parent as PdfViewerScrollView)!.ViewportManager is SingleLayoutviewportManager))
            {
                return;
            }

            // Portrait viewport with zoom enabled, e.g. 400×800 (ratio 0.5): both axes scroll,
            // state restore is allowed, and the view jumps to the rightmost offset while keeping
            // ScrollY.
            if (this.ZoomMode == Core.Internals.ZoomMode.Enable && this.ViewportSize.Width / this.ViewportSize.Height < 1)
            {
                this.ContentOrientation = ScrollOrientation.Both;
                (Parent as HorizontalScrollView)!.AllowStateRestore = true;
                this.ScrollToWithoutEvent(this.ContentSize.Width - this.ViewportSize.Width, this.ScrollY);
            }
            else
            {
                // Square or landscape viewports scroll only vertically and return to x = 0. A
                // portrait viewport with zoom disabled falls through unchanged.
                if(!(this.ViewportSize.Width / this.ViewportSize.Height < 1))
                {
                    this.ContentOrientation = ScrollOrientation.Vertical;
                    (Parent as HorizontalScrollView)!.AllowStateRestore = false;
                    this.ScrollToWithoutEvent(0, this.ScrollY);
                }
            }
        }

        /// <summary>
        /// Ignored while a single-page scroll view exists or while the sending manager is changing
        /// orientation. Otherwise it resets the viewer's scroll flags and remeasures the parent.
        /// </summary>
        void OnViewportManagerScrollRequested(object? sender, EventArgs e)
        {
            if (PdfViewer is not null && this.PdfViewer.SinglePageScrollView is not null)
            {
                return;
            }

            if (sender is ViewportManager viewportManager && !viewportManager.IsChangingOrientation)
            {
                var pdfViewer = PdfViewer;
                if (this.Parent is not PdfViewerScrollView scrollView)
                    return;

                pdfViewer!.IgnoreScrollEffect = false;
                pdfViewer.IsScrollToOffSet = false;
                // The focus flag is cleared right after framing, so a focused field triggers
                // FrameAllPages once.
                if (pdfViewer.IsFormFieldItemFocused)
                {
                    pdfViewer.FrameAllPages();
                    pdfViewer.IsFormFieldItemFocused = false;
                }

                scrollView.ResetVisiblePages();
                scrollView.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Mirrors WireZoomEvents with the same null requirements.
        /// </summary>
        void UnWireZoomEvents()
        {
            if (Parent is null)
                return;

            (Parent as PdfViewerScrollView)!.PdfViewerZoomSlider?.UnWireEventHandler(this);
            (Parent as PdfViewerScrollView)!.ZoomIndicator!.UnWireEventHandler(this);
            ZoomEventThumb.UnWireEventHandler(this);
            (Parent as PdfViewerScrollView)!.ScrollThumb?.UnWireEventHandler(this);
        }

        /// <summary>
        /// Locks scrolling on both axes while allowing the parent to restore state.
        /// </summary>
        void RestrictUserInteraction()
        {
            this.ContentOrientation = ScrollOrientation.Neither;
            (Parent as HorizontalScrollView)!.AllowStateRestore = true;
        }

        /// <summary>
        /// Unsubscribes before stopping and then drops the timer, so later calls are no-ops.
        /// </summary>
        void StopDataRequestTimer()
        {
            if (dataRequestTimer is not null)
            {
                dataRequestTimer.Elapsed -= OnDataRequestTimerElapsed;
                dataRequestTimer.Stop();
                dataRequestTimer = null;
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Clears the canvas size, removes the handlers attached at construction, stops the timer
        /// and unwires the zoom controls. The parent must still be a PdfViewerScrollView with a
        /// manager when this runs.
        /// </summary>
        internal void Dispose()
        {
            if(DrawingCanvas != null)
                DrawingCanvas.CanvasSize = Size.Zero;
            this.ScrollChanged -= OnScrollChanged; // since its an internal event
            StopDataRequestTimer();
            this.ZoomStarted -= OnZoomStarted;
            this.ZoomChanged -= OnZoomChanged;
            this.ZoomEnded -= OnZoomEnded;
            var viewportManager = (this.Parent as PdfViewerScrollView)?.ViewportManager;
            viewportManager!.ScrollRequested -= this.OnViewportManagerScrollRequested;
            this.UnWireZoomEvents();
        }


        #endregion
    }
}
