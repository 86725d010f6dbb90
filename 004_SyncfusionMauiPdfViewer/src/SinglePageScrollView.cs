/*
 * Shows PDF pages one at a time. At zoom 1 or less, horizontal drags become page swipes; when
 * zoomed in, they become plain scrolling. OnPanUpdated routes each gesture phase to the start,
 * running and completed handlers, which share state in fields such as panStartPoint,
 * translatedPageView, swipePageNumber, translationXDirection, swipeDirection, isScrolling and
 * isRestricted. During a swipe, UpdatePageTranslationWithPan shifts the current page's
 * TranslationX and moves its neighbours through TranslatePagesForward or TranslatePagesBackward.
 * Navigation helpers ask ViewController for the next or previous page, and zoom completion and
 * resizes recompute the scroll orientation and horizontal offset.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SinglePageScrollView : SfInteractiveScrollViewExt
    {
        /// <summary>
        /// Set only through the write-only ViewportManager property and null until then. The
        /// size-change handler assumes it is already set.
        /// </summary>
        ViewportManager? viewportManager;

        internal ViewportManager ViewportManager
        {
            set
            {
                this.viewportManager = value;
            }
        }
        /// <summary>
        /// Writable from outside, readable only inside this class.
        /// </summary>
        internal int PageIndex { set; private get; }

        /// <summary>
        /// Subscribes to SizeChanged so page size, viewport and orientation are recalculated on
        /// every resize.
        /// </summary>
        internal SinglePageScrollView(double width, double height) : base()
        {
            this.SizeChanged += this.SinglePageScrollView_SizeChanged;
        }

        /// <summary>
        /// Runs only when both viewer and renderer exist. Page size, viewport assignment and the
        /// two-page offset (CurrentIndex, factor 1.0) are refreshed before the orientation is
        /// chosen.
        /// </summary>
        private void SinglePageScrollView_SizeChanged(object? sender, EventArgs e)
        {
            if (this.PdfViewer != null && this.PdfRenderer != null)
            {
                this.PdfViewer.RefreshPdfPageSize();
                this.AssignSinglePageViewPort(this.viewportManager!);
                this.UpdateTwoPageViewOffsetX(this.ZoomController!.CurrentIndex, 1.0);

                // When the viewport width times the current page's zoom factor exceeds the scaled
                // page width, only vertical scrolling is allowed, e.g. 400 × 1.5 = 600 against
                // 500.
                if (Math.Round(this.ViewportSize.Width * this.PdfRenderer.GetPageZoomFactor(this.PdfViewer.PageNumber)) > this.PdfRenderer.GetScaledSize(this.ZoomController!.CurrentIndex).Width)
                {
                    this.ContentOrientation = ScrollOrientation.Vertical;
                }
                else if (Math.Round(this.ViewportSize.Width) > this.PdfRenderer.GetScaledSize(this.ZoomController!.CurrentIndex).Width)
                {
                    // When the viewport alone is wider than the page, both axes scroll and the
                    // page is centred at (page width × zoom − viewport) / 2, e.g. (350 × 2 − 400)
                    // / 2 = 150.
                    this.ContentOrientation = ScrollOrientation.Both;
                    this.ScrollTo(((this.PdfRenderer.GetScaledSize(this.ZoomController.CurrentIndex).Width * this.zoomController!.Zoom)
                    - this.ViewportSize.Width) / 2, this.ScrollY);
                }
                else if(Math.Round(this.ViewportSize.Width) < this.PdfRenderer.GetScaledSize(this.ZoomController!.CurrentIndex).Width)
                {
                    // A narrower viewport gets the same centring. Only an exactly equal rounded
                    // width keeps the current offset.
                    this.ContentOrientation = ScrollOrientation.Both;
                    this.ScrollTo(((this.PdfRenderer.GetScaledSize(this.ZoomController.CurrentIndex).Width * this.zoomController!.Zoom)
                    - this.ViewportSize.Width) / 2, this.ScrollY);
                }
                else
                {
                    this.ContentOrientation = ScrollOrientation.Both;
                }
            }
        }

        /// <summary>
        /// Hooks the manager's scroll requests only once a document is loaded; otherwise the call
        /// does nothing.
        /// </summary>
        internal void AssignSinglePageViewPort(ViewportManager viewportManager)
        {
            if (this.PdfDocument != null)
            {
                this.AssignViewportManager(viewportManager);
            }
        }

        /// <summary>
        /// Zoom at or below 1 and zoom at or above 2 each reset the scroll and choose an offset.
        /// Zoom strictly between, e.g. 1.5, skips both branches, and only the final Zoom &gt; 1
        /// step runs.
        /// </summary>
        void SinglePageView_ZoomChangingCompleted(object? sender, EventArgs e)
        {
            // Page scale and horizontal translation are cleared before the scroll position is
            // reset.
            if(this.ZoomController!.Zoom <= 1.0)
            {
                scaleX = 1;
                scaleY = 1;
                translationX = 0;
                this.ResetScrollPosition();

                if(this.ZoomMode == Core.Internals.ZoomMode.Enable)
                {
                    this.ContentOrientation = ScrollOrientation.Both;
                    // While swiping, the offset is the scaled width at index PageNumber − 1 or
                    // PageNumber + 1, times zoom, minus the viewport, e.g. 500 × 1 − 400 = 100.
                    // Otherwise the page is centred by halving that difference.
                    if (this.PdfViewer!.IsSwiping && this.PdfViewer.PageNumber > 0)
                    {
                        this.ScrollTo((this.PdfRenderer!.GetScaledSize(this.PdfViewer.PageNumber - 1).Width * this.zoomController.Zoom)
                        - this.ViewportSize.Width, this.ScrollY);
                    }
                    else if (this.PdfViewer.IsSwiping && this.PdfViewer.PageNumber < this.PdfViewer.PageCount)
                    {
                        this.ScrollTo((this.PdfRenderer!.GetScaledSize(this.PdfViewer.PageNumber + 1).Width * this.zoomController.Zoom)
                        - this.ViewportSize.Width, this.ScrollY);
                    }
                    else
                    {
                        this.ScrollTo(((this.PdfRenderer!.GetScaledSize(this.ZoomController.CurrentIndex).Width * this.zoomController.Zoom)
                        - this.ViewportSize.Width) / 2, this.ScrollY);
                    }
                }
                else
                {
                    // With zoom disabled, scrolling is locked on both axes.
                    this.ContentOrientation = ScrollOrientation.Neither;
                }

                // Swipe flags are cleared only in the two zoom branches, not for zoom between 1
                // and 2.
                this.PdfViewer.IgnoreScrollEffect = false;
                this.PdfViewer.IsSwiping = false;
            }
            else if (this.ZoomController!.Zoom >= 2)
            {
                this.ContentOrientation = ScrollOrientation.Both;
                // The restriction is set opposite to the last translation: Right restricts Left,
                // and Left or None restricts Right. The translation is zeroed either way.
                if (this.translationXDirection == Direction.Right)
                {
                    this.ResetScrollPosition();
                    this.scrollDirectionRestrictionBy = Direction.Left;
                    translationX = 0;
                }
                else
                {
                    this.ResetScrollPosition();
                    this.scrollDirectionRestrictionBy = Direction.Right;
                    translationX = 0;
                }

                if(this.ZoomMode == Core.Internals.ZoomMode.Enable)
                {
                    this.ContentOrientation = ScrollOrientation.Both;
                    if (this.PdfViewer!.IsSwiping && this.PdfViewer.PageNumber > 0)
                    {
                        this.ScrollTo((this.PdfRenderer!.GetScaledSize(this.PdfViewer.PageNumber - 1).Width * this.zoomController.Zoom) - this.ViewportSize.Width, this.ScrollY);
                    }
                    else if (this.PdfViewer.IsSwiping && this.PdfViewer.PageNumber < this.PdfViewer.PageCount)
                    {
                        this.ScrollTo((this.PdfRenderer!.GetScaledSize(this.PdfViewer.PageNumber + 1).Width * this.zoomController.Zoom) - this.ViewportSize.Width, this.ScrollY);
                    }
                    else
                    {
                        this.ScrollTo(((this.PdfRenderer!.GetScaledSize(this.ZoomController.CurrentIndex).Width * this.zoomController.Zoom) - this.ViewportSize.Width) / 2, this.ScrollY);
                    }
                }

                this.PdfViewer.IgnoreScrollEffect = false;
                this.PdfViewer.IsSwiping = false;
            }

            // For memory consumption.
            if(this.ZoomController.Zoom > 1)
            {
                // Above zoom 1 the layout falls back to single page and the swipe is ended on the
                // translated page.
                this.PageLayoutMode = PageLayoutMode.Single;
                this.SwipeEnd(this.translatedPageView);
            }
        }
        /// <summary>
        /// Statuses other than Started, Running and Completed are ignored.
        /// </summary>
        void OnPanUpdated(object? sender, PanEventArgs e)
        {
             Point touchPoint = e.LocalPosition;

            if (e.StatusType == GestureStatus.Started)
            {
                OnPanStarted(touchPoint);
            }
            else if (e.StatusType == GestureStatus.Running)
            {
                OnPanRunning(touchPoint);
            }
            else if (e.StatusType == GestureStatus.Completed)
            {
                OnPanCompleted(touchPoint);
            }
        }

        /// <summary>
        /// Ignored while deceleration is running; otherwise flags from the previous gesture are
        /// cleared first.
        /// </summary>
        private void OnPanStarted(Point touchPoint)
        {
            if (this.PdfViewer!.IsScrollDecelerationRunning)
                return;

            if (this.PdfViewer.SinglePageScrollView is not null)
                this.ResetScrollPosition();

            this.ResetPanState();

            // At zoom 1 or less the pan may become a swipe. The first swipe picks the page at the
            // viewer's page number. Later pans test CanRestrictSwipe at the just-stored start
            // point and re-pick the page only when not restricted.
            if (this.zoomController!.Zoom <= 1)
            {
                this.panStartPoint = touchPoint;

                // Initializes for swipe using page.
                if (this.translatedPageView is null)
                {
                    AssignPanStartedInfo(touchPoint);
                }
                else
                {
                    // We should restrict the swipe when scrolling inside view.
                    this.isRestricted = this.CanRestrictSwipe(this.panStartPoint);

                    if (!this.isRestricted)
                    {
                        AssignPanStartedInfo(touchPoint);
                    }
                }
            }
            else
            {
                // When zoomed in, the current offset is re-applied, the pan is flagged as
                // scrolling and its starting offset saved. Orientation widens to both axes unless
                // it is locked to Neither.
                this.ScrollTo(this.ScrollX, this.ScrollY);
                this.isScrolling = true;
                this.panStartScrollOffset = new PointF(this.ScrollX, this.ScrollY);
                if (this.ContentOrientation != ScrollOrientation.Neither)
                {
                    this.ContentOrientation = ScrollOrientation.Both;
                }
            }
        }

        /// <summary>
        /// A swipe step needs no active scroll, a translated page, zoom 1 or less, and a mostly
        /// horizontal drag where twice the vertical distance is under the horizontal one. With dx
        /// 100, dy 40 gives 80 &lt; 100 and qualifies; dy 60 gives 120 and does not.
        /// </summary>
        void OnPanRunning(Point touchPoint)
        {
            if (this.PdfViewer!.IsScrollDecelerationRunning)
                return;

            // Handles swipe navigation.
            if (!this.isScrolling && this.translatedPageView != null && this.zoomController!.Zoom <= 1
                            && Math.Abs(touchPoint.Y - this.panStartPoint.Y) * 2 < Math.Abs(touchPoint.X - this.panStartPoint.X))
            {
                // Neighbours are realigned before the drag moves the page.
                this.RestorePageTranslationIfNeeded();

                // Applies a resistance effect.
                if ((this.translationXDirection == Direction.Left && touchPoint.X - this.panStartPoint.X < 0)
                    || (this.translationXDirection == Direction.Right && touchPoint.X - this.panStartPoint.X > 0))
                {
                    // Left needs a negative dx and Right a positive one; drags the other way leave
                    // the page in place.
                    this.UpdatePageTranslationWithPan(touchPoint);
                }
            }

            // Because of Math.Round, this switches to scrolling mid-gesture once zoom reaches 1.5
            // (1.49 rounds to 1).
            if (Math.Round(this.zoomController!.Zoom) > 1 && !this.isScrolling)
            {
                this.isScrolling = true;
                this.panStartScrollOffset = new PointF(this.ScrollX, this.ScrollY);
                if (this.ContentOrientation != ScrollOrientation.Neither)
                {
                    this.ContentOrientation = ScrollOrientation.Both;
                }
            }
        }

        /// <summary>
        /// A swipe counts when the horizontal distance exceeds 50, zoom is 1 or less, the drag is
        /// mostly horizontal, and a Left or Right translation is active. For example, dx −80 with
        /// dy 20 gives 40 &lt; 80 and qualifies.
        /// </summary>
        void OnPanCompleted(Point touchPoint)
        {
            if (this.PdfViewer!.IsScrollDecelerationRunning)
                return;

            // Navigates to the next/previous page when the pan update exceeds the threshold value.
            if (Math.Abs(touchPoint.X - this.panStartPoint.X) > 50 && this.zoomController!.Zoom <= 1
                            && Math.Abs(touchPoint.Y - this.panStartPoint.Y) * 2 < Math.Abs(touchPoint.X - this.panStartPoint.X)
                            && this.translationXDirection is Direction.Right or Direction.Left)
            {
                // IgnoreScrollEffect is raised before navigation is decided.
                this.PdfViewer.IgnoreScrollEffect = true;
                NavigatePageOrRestoreTranslationX(touchPoint.X - this.panStartPoint.X);
            }
            else
            {
                // Other pans first realign neighbours, then go through the same navigation helper.
                this.RestorePageTranslationIfNeeded();
                this.NavigatePageOrRestoreTranslationX(touchPoint.X - this.panStartPoint.X);
            }

            this.translationXDirection = Direction.None;
        }

        /// <summary>
        /// Clears the per-gesture direction, scrolling and restriction flags; the pan start point
        /// and translated page are kept.
        /// </summary>
        void ResetPanState()
        {
            this.translationXDirection = Direction.None;
            this.swipeDirection = Direction.None;
            this.isScrolling = false;
            this.isRestricted = false;
        }

        /// <summary>
        /// Passes the horizontal drag distance to NavigatePageBySwipeIfNeeded; width defaults to 0.
        /// </summary>
        private void NavigatePageOrRestoreTranslationX(double diffX, double width = 0)
        {
            NavigatePageBySwipeIfNeeded(diffX, width);
        }

        /// <summary>
        /// Only at zoom 1 or less. Records the start point and the starting page number, and takes
        /// the visible view for the current page, or null when none matches.
        /// </summary>
        void AssignPanStartedInfo(PointF touchPoint)
        {
            if (this.zoomController!.Zoom <= 1)
            {
                this.panStartPoint = touchPoint;
                this.swipePageNumber = this.PdfViewer!.PageNumber;
                this.translatedPageView = this.PdfViewer!.BehaviourService!.VisiblePageViews.FirstOrDefault(page => page.PageNumber == this.PdfViewer.PageNumber);
            }
        }

        /// <summary>
        /// Pages are looked up by swipePageNumber ± 1, and the current page must exist for
        /// whichever direction branch runs.
        /// </summary>
        internal void TranslatePagesForward(float translationDelta)
        {
            PdfPageView? previousPage = this.ViewController!.PageViews.FirstOrDefault(page => page.PageNumber == swipePageNumber - 1);
            PdfPageView? currentPage = this.ViewController.PageViews.FirstOrDefault(page => page.PageNumber == swipePageNumber);
            PdfPageView? nextPage = this.ViewController.PageViews.FirstOrDefault(page => page.PageNumber == swipePageNumber + 1);

            // Front end swipe
            switch (swipeDirection)
            {
                case Direction.Left:

                    // The next page always shifts by the delta. The current page moves only on
                    // negative deltas and never past −Width, e.g. Width 400, −380 plus −50 clamps
                    // to −400.
                    if (nextPage != null)
                    {
                        nextPage.TranslationX += translationDelta;
                    }
                    if (translationDelta < 0 && currentPage!.TranslationX > -this.Width)
                    {
                        currentPage.TranslationX += translationDelta;
                        if (currentPage.TranslationX < -this.Width)
                        {
                            currentPage.TranslationX = -this.Width;
                        }
                    }

                    break;

                // Mirror of Left: the previous page always shifts, and the current page moves only
                // on positive deltas, up to +Width. Other directions change nothing.
                case Direction.Right:

                    if (previousPage != null)
                    {
                        previousPage.TranslationX += translationDelta;
                    }
                    if (translationDelta > 0 && currentPage!.TranslationX < this.Width)
                    {
                        currentPage.TranslationX += translationDelta;

                        if (currentPage.TranslationX > this.Width)
                        {
                            currentPage.TranslationX = this.Width;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// UpdatePageTranslationWithPan sends zero and positive deltas here. Pages are again looked
        /// up by swipePageNumber ± 1.
        /// </summary>
        internal void TranslatePagesBackward(float translationDelta)
        {
            PdfPageView? previousPage = this.ViewController!.PageViews.FirstOrDefault(page => page.PageNumber == swipePageNumber - 1);
            PdfPageView? currentPage = this.ViewController.PageViews.FirstOrDefault(page => page.PageNumber == swipePageNumber);
            PdfPageView? nextPage = this.ViewController.PageViews.FirstOrDefault(page => page.PageNumber == swipePageNumber + 1);

            // Back end swipe
            switch (swipeDirection)
            {
                case Direction.Left:

                    // A positive delta pulls a left-shifted current page back, clamped at 0.
                    if (translationDelta > 0 && currentPage!.TranslationX < 0)
                    {
                        currentPage.TranslationX += translationDelta;
                        if (currentPage.TranslationX > 0)
                        {
                            currentPage.TranslationX = 0;
                        }
                    }
                    else if (translationDelta < 0 && currentPage!.TranslationX <= 0)
                    {
                        // A negative delta keeps pushing left until the offset magnitude would
                        // reach Width: −350 with −80 gives 430 ≥ 400, so it snaps to −400.
                        if (Math.Abs(currentPage.TranslationX) + Math.Abs(translationDelta) < this.Width)
                        {
                            currentPage.TranslationX += translationDelta;
                        }
                        else
                        {
                            currentPage.TranslationX = -this.Width;
                        }
                    }

                    // The next page follows by the same delta. It is kept at or right of 0 when it
                    // is even-numbered in two-page view, and never passes Width.
                    if (nextPage != null)
                    {
                        nextPage.TranslationX += translationDelta;
                        if ((this.ViewController.IsTwoPageView && nextPage.PageNumber.IsEven())
                            && nextPage.TranslationX < 0)
                        {
                            nextPage.TranslationX = 0;
                        }

                        if (nextPage.TranslationX > Width)
                        {
                            nextPage.TranslationX = Width;
                        }
                    }

                    break;

                case Direction.Right:

                    // Mirror of Left: negative deltas pull the current page back to 0, and
                    // positive ones push it up to Width.
                    if (translationDelta < 0 && currentPage!.TranslationX > 0)
                    {
                        currentPage.TranslationX += translationDelta;
                        if (currentPage.TranslationX < 0)
                        {
                            currentPage.TranslationX = 0;
                        }
                    }
                    else if (translationDelta > 0 && currentPage!.TranslationX >= 0)
                    {
                        if (Math.Abs(currentPage.TranslationX) + Math.Abs(translationDelta) < this.Width)
                        {
                            currentPage.TranslationX += translationDelta;
                        }
                        else
                        {
                            currentPage.TranslationX = Width;
                        }
                    }

                    // The previous page follows. It is kept at or below 0 (only odd pages in
                    // two-page view) and at or above −Width (only even pages in two-page view).
                    if (previousPage != null)
                    {
                        previousPage.TranslationX += translationDelta;
                        if ((this.ViewController.IsTwoPageView && previousPage.PageNumber.IsOdd() && previousPage.TranslationX > 0) || !this.ViewController.IsTwoPageView && previousPage.TranslationX > 0)
                        {
                            previousPage.TranslationX = 0;
                        }

                        if ((this.ViewController.IsTwoPageView && previousPage.PageNumber.IsEven() && previousPage.TranslationX < -Width) || !this.ViewController.IsTwoPageView && previousPage.TranslationX < -Width)
                        {
                            previousPage.TranslationX = -Width;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Left before the last page goes forward and awaits the swipe end only if the move
        /// succeeds. Right with IgnoreScrollEffect set, not on the last page, also goes forward but
        /// awaits nothing; otherwise it goes back. Any other direction, including Left on the last
        /// page, ends the swipe and refreshes the visible page view.
        /// </summary>
        async void NavigatePageByPan()
        {
            if (this.PdfViewer!.IsScrollDecelerationRunning)
                return;
            
            switch (this.swipeDirection)
            {
                case Direction.Left when this.PdfViewer.PageNumber < this.PdfViewer.PageCount:
                    if (this.PdfViewer.PageNumber == 1)
                    {
                        if (this.ViewController!.GoToNextPage(this.viewportManager))
                            await this.PageSwipeEnd(translatedPageView, translationXDirection);
                    }
                    else if (this.ViewController!.GoToNextPage(this.viewportManager))
                    {
                        await this.PageSwipeEnd(translatedPageView, translationXDirection);
                    }
                    break;
                case Direction.Right:
                    if (this.PdfViewer.IgnoreScrollEffect && this.PdfViewer.PageNumber < this.PdfViewer.PageCount)
                    {
                        this.ViewController!.GoToNextPage(this.viewportManager);
                    }
                    else if (this.ViewController!.GoToPreviousPage(this.viewportManager))
                    {
                        await this.PageSwipeEnd(translatedPageView, translationXDirection);
                    }
                    break;
                default:
                    this.SwipeEnd(translatedPageView);
                    this.viewportManager?.ChangeVisiblePageView(this.PdfViewer.PageNumber);
                    break;
            }
            // Cleared after the switch, including after an awaited swipe end completes.
            this.PdfViewer.IgnoreScrollEffect = false;
        }

        /// <summary>
        /// Positive velocity leads to the Left case and negative to the Right case; the swipe end
        /// receives the velocity.
        /// </summary>
        async void NavigatePageBySwipe(double velocity)
        {
            if (this.PdfViewer!.IsScrollDecelerationRunning)
                return;

            switch (this.swipeDirection)
            {
                // Needs a page before the last, plus a velocity over 50 when the page is not fit
                // or over 1500 in any case. A velocity of 800 goes forward only if the page is not
                // fit.
                case Direction.Left when this.PdfViewer.PageNumber != ViewController!.PageCount && ((!this.PdfViewer.IsCurrentPageFit && velocity > 50) || velocity > 1500 || (this.ZoomMode == Core.Internals.ZoomMode.Disable && velocity > 1500)):
                    if (this.PdfViewer.PageNumber == 1)
                    {
                        if (this.ViewController!.GoToNextPage(this.viewportManager))
                            await PageSwipeEnd(translatedPageView, translationXDirection, velocity);
                    }
                    else if (this.ViewController!.GoToNextPage(this.viewportManager))
                    {
                        await PageSwipeEnd(translatedPageView, translationXDirection, velocity);
                    }
                    break;
                // Needs a velocity below −50 when the page is not fit, or below −1500. Since that
                // rules out a velocity over 1500, the case applies only when the viewer's page
                // differs from swipePageNumber.
                case Direction.Right when (this.swipePageNumber != this.PdfViewer.PageNumber || velocity > 1500) && ((!this.PdfViewer.IsCurrentPageFit && velocity < -50) || velocity < -1500 || (this.ZoomMode == Core.Internals.ZoomMode.Disable && velocity < -1500)):
                    // Two-page layout on the last page at 100% zoom just ends the swipe, returning
                    // before IgnoreScrollEffect is cleared.
                    if (this.PageLayoutMode == PageLayoutMode.TwoPage && this.PdfViewer.PageNumber == this.PdfViewer.PageCount && this.PdfViewer.ZoomPercentage == 100)
                    {
                        this.SwipeEnd(translatedPageView);
                        return;
                    }
                    if (this.PdfViewer.IgnoreScrollEffect && this.PdfViewer.PageNumber < this.PdfViewer.PageCount)
                    {
                        this.ViewController!.GoToNextPage(this.viewportManager);
                    }
                    else if (this.ViewController!.GoToPreviousPage(this.viewportManager))
                    {
                        await PageSwipeEnd(translatedPageView, translationXDirection, velocity);
                    }
                    break;
                // Unmatched swipes end the swipe and refresh the visible page view.
                default:
                    this.SwipeEnd(translatedPageView);
                    {
                        if(this.PdfViewer is not null)
                            this.viewportManager?.ChangeVisiblePageView(this.PdfViewer.PageNumber);
                    }
                    break;
            }
            this.PdfViewer.IgnoreScrollEffect = false;
        }

        /// <summary>
        /// Resets widget drawing. While the current page is not fully off screen, the neighbour on
        /// the drag side is placed flush against it, e.g. viewport 400 and current −100 put the
        /// previous page at −400 − (−100) = −300. With no translated page view (a pan at a zoom
        /// above 1), only the drawing is reset and the pages are settled.
        /// </summary>
        void RestorePageTranslationIfNeeded()
        {
            if (PdfViewer is null || ViewController is null)
                return;

            var baseWidgetDrawingController = this.PdfViewer?.DrawingCanvas?.BaseWidgetDrawingController;
            baseWidgetDrawingController?.Reset();

            if (translatedPageView != null && Math.Abs(translatedPageView.TranslationX) < this.Canvas!.ViewportSize.Width)
            {
                var pageView = ViewController.PageViews.FirstOrDefault(page => page.PageNumber == PdfViewer.PageNumber - 1);
                if (pageView != null && this.translationXDirection is Direction.Left)
                {
                    pageView.TranslationX = -this.Canvas.ViewportSize.Width - this.translatedPageView.TranslationX;
                }

                pageView = ViewController.PageViews.FirstOrDefault(page => page.PageNumber == PdfViewer.PageNumber + 1);
                if (pageView != null && this.translationXDirection is Direction.Right)
                {
                    pageView.TranslationX = this.Canvas.ViewportSize.Width - this.translatedPageView.TranslationX;
                }
            }

            this.SwipeEnd(translatedPageView);
        }

        /// <summary>
        /// Applies one pan step to the page views; needs a translated page and a manager.
        /// </summary>
        void UpdatePageTranslationWithPan(PointF touchPoint)
        {
            if (this.translatedPageView! is not null && viewportManager is not null)
            {
                // This local shadows the translationDelta field, and statements qualified with
                // this. use the field. It equals the page's translation plus the drag, e.g. −20 −
                // (300 − 250) = −70.
                float translationDelta = (float)(this.translatedPageView.TranslationX - (this.panStartPoint.X - touchPoint.X));
                // In two-page view the page number is re-derived from the reverse offsets. Page 0
                // uses even 0 and odd 1; even pages take ReverseAsEven, and odd pages other than
                // the last take ReverseAsOdd. Each is rounded by adding 0.5 and truncating (3.6 →
                // 4), then the translated page is re-picked.
                if (this.PageLayoutMode == PageLayoutMode.TwoPage && ViewController!.IsTwoPageView)
                {
                    OffsetX mOffsetX = viewportManager.CalculateReverseOffsetX(this.viewportManager.ScrollOptions);
                    if (this.PdfViewer!.PageNumber == 0)
                    {
                        mOffsetX.ReverseAsEven = 0;
                        mOffsetX.ReverseAsOdd = 1;
                    }

                    if (this.PdfViewer!.PageNumber % 2 == 0)
                    {
                        this.PdfViewer.PageNumber = (int)(mOffsetX.ReverseAsEven + 0.5);
                    }
                    else if (this.PdfViewer.PageNumber != this.PdfViewer.PageCount)
                    {
                        this.PdfViewer.PageNumber = (int)(mOffsetX.ReverseAsOdd + 0.5);
                    }
                    else
                    {
                        this.PdfViewer.PageNumber = this.PdfViewer.PageCount;
                    }

                    this.translatedPageView = this.ViewController!.PageViews.FirstOrDefault(page => page.PageNumber == this.PdfViewer.PageNumber);
                }

                // Single-page view on the last page while zoomed in zeroes the local delta, which
                // keeps the two-page snap below from running.
                if (this.ViewController!.IsTwoPageView == false &&
                    this.PdfViewer != null
                    && (this.PdfViewer.PageNumber == this.ViewController.PageCount
                    && this.zoomController != null &&
                    this.zoomController.Zoom > 1))
                {
                    translationDelta = 0;
                }
                // Runs for two-page layout with zoom rounding to 1 (above 0.5, below 1.5) on an
                // even page strictly between 2 and the last. The page resets to 0 and the viewer
                // moves to the ReverseAsOdd page, which becomes the swipe page. That page and the
                // viewer shift by the raw drag, and neighbours move forward whatever the drag's
                // sign.
                if (this.PageLayoutMode == PageLayoutMode.TwoPage && Math.Round(zoomController!.Zoom) == 1.00 && translationDelta != 0 && this.PdfViewer!.PageNumber > 2 && this.PdfViewer.PageNumber < this.PdfViewer.PageCount && this.PdfViewer.PageNumber.IsEven())
                {
                    this.translatedPageView.TranslationX = 0;
                    this.PdfViewer.PageNumber = (int)(this.viewportManager.CalculateReverseOffsetX(this.viewportManager.ScrollOptions).ReverseAsOdd + 0.5);
                    this.swipePageNumber = this.PdfViewer.PageNumber;
                    this.translationDelta = touchPoint.X - this.panStartPoint.X;
                    this.translatedPageView = this.ViewController!.PageViews.FirstOrDefault(page => page.PageNumber == this.PdfViewer.PageNumber);
                    if(this.translatedPageView != null)
                    this.translatedPageView.TranslationX = this.PdfViewer.TranslationX = (float)this.translationDelta;
                    this.TranslatePagesForward((float)this.translationDelta);
                    return;
                }
                // Once the page has changed since the pan began, or in two-page layout, the
                // manager no longer treats current-plus-neighbour pages as both in view.
                if (this.swipePageNumber != this.PdfViewer!.PageNumber || (this.PageLayoutMode == PageLayoutMode.TwoPage))
                {
                    viewportManager.ScrollOptions.IsCurrentAndNextPagesInViewport = false;
                    viewportManager.ScrollOptions.IsCurrentAndPreviousPagesInViewport = false;
                }

                // The field holds the raw drag distance, unlike the local.
                this.translationDelta = touchPoint.X - this.panStartPoint.X;

                // When zoomed in, no page is translated; only the flags above change.
                if (this.zoomController!.Zoom > 1)
                {
                    return;
                }

                // The current page and the viewer move together by the raw drag.
                this.translatedPageView.TranslationX = this.PdfViewer.TranslationX = (float)this.translationDelta;

                // A restricted swipe moves only the current page.
                if (this.isRestricted)
                {
                    return;
                }

                // Restricts the pan translation within the page bounds.
                if (this.ViewController!.PageViews.Count == 1
                    || this.PdfViewer.PageNumber == this.ViewController.PageCount
                    || !this.ViewController!.PageViews.Any(page => page.PageNumber == this.PdfViewer!.PageNumber - 1)
                    || !this.ViewController!.PageViews.Any(page => page.PageNumber == this.PdfViewer!.PageNumber + 1))
                {
                    // Neighbours stay put with a single page view, on the last page, or when
                    // either neighbour view is missing.
                    return;
                }

                // Negative local deltas go forward; zero and positive ones go backward.
                if (translationDelta < 0)
                {
                    this.TranslatePagesForward(translationDelta);
                }
                else
                {
                    this.TranslatePagesBackward(translationDelta);
                }
            }
        }
    }
}
