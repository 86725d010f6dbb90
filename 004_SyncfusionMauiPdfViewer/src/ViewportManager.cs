/*
 * Tracks the scroll offsets, viewport size and zoom of a paged view, and works out which pages'
 * bounds intersect the viewport. UpdateScrollData takes the host's offsets and finds the first
 * visible page and the visible run after it. It then settles a new start page on a final scroll,
 * or runs CheckForward or CheckBackward on an intermediate one, updating one shared
 * PagesChangedEventArgs and raising PagesRequested and PropertyChanged. SetScrollData,
 * SetCurrentPageNumber, GoToPageAndBounds and SetScrollDataForSinglePageView turn a target into
 * HorizontalOffset and VerticalOffset and raise ScrollRequested. PagesBoundsInfo and PageCount
 * must be set first, since these paths index bounds by page number.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ViewportManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Horizontal extent that SetScrollData tests against. SetCurrentPageNumber, UpdateZoomData
        /// and the wide-bounds cases of GoToPageAndBounds set it from a page width times the zoom.
        /// </summary>
        private double m_visibleImageWidth;
        /// <summary>
        /// Maps page number to page rectangle. Visibility tests shift each rectangle by minus the
        /// last offsets, while SetScrollData scales them by the zoom.
        /// </summary>
        private Dictionary<int, Rect> m_bounds;
        private int m_currentPageNumber;
        /// <summary>
        /// Start of the settled page range, with m_endPageIndex as its end. Unload restores 1 and
        /// 0, which makes the range empty for the loop in UpdateZoomData.
        /// </summary>
        private int m_startPageIndex = 1;
        private int m_endPageIndex = 0;
        /// <summary>
        /// Highest page number, used as the last key into the bounds.
        /// </summary>
        private int m_pageCount;
        /// <summary>
        /// Last offsets reported by UpdateScrollData. They are kept apart from HorizontalOffset and
        /// VerticalOffset, which hold the offsets requested of the host.
        /// </summary>
        private double m_horizontalOffset;
        private double m_verticalOffset;
        private double m_zoomFactor;
        /// <summary>
        /// Created by the first UpdateScrollData and then shared by every later raise of
        /// PagesRequested; GoToPage raises nothing while it is null.
        /// </summary>
        private PagesChangedEventArgs m_pagesChangedEventArgs;
        /// <summary>
        /// Viewport size from the last UpdateScrollData, used when computing requested offsets.
        /// </summary>
        private double m_viewportHeight;
        private double m_viewportWidth;

        internal double HorizontalOffset { get; private set; }

        internal double VerticalOffset { get; private set; }

        /// <summary>
        /// Write-only: replacing the bounds raises PropertyChanged by name but does not recompute
        /// the visible pages.
        /// </summary>
        internal Dictionary<int, Rect> PagesBoundsInfo
        {
            set
            {
                m_bounds = value;
                NotifyPropertyChanged(nameof(PagesBoundsInfo));
            }
        }

        /// <summary>
        /// The value is truncated to int and notifies only when that truncated count changes; 12.7
        /// stores 12.
        /// </summary>
        internal double PageCount
        {
            set
            {
                if (m_pageCount != (int)value)
                {
                    m_pageCount = (int)value;
                    NotifyPropertyChanged();
                }
            }
        }

        internal Dictionary<int, Rect> CurrentViewportInfo { get; private set; }

        internal int StartingPageNumber { get; private set; }

        /// <summary>
        /// Write-only. Setting true with a nonzero current page widens the start and end range to
        /// include page m_currentPageNumber + 1: current 4, start 7, end 8 gives start 5, end 8.
        /// Setting false changes nothing.
        /// </summary>
        internal bool IsSinglePageView
        {
            set
            {
                if (value && m_currentPageNumber != 0)
                {
                    var isUpdated = false;
                    if (m_startPageIndex > m_currentPageNumber + 1)
                    {
                        m_startPageIndex = m_currentPageNumber + 1;
                        isUpdated = true;
                    }

                    if (m_endPageIndex < m_currentPageNumber + 1)
                    {
                        m_endPageIndex = m_currentPageNumber + 1;
                        isUpdated = true;
                    }

                    if (isUpdated)
                    {
                        CreatePageInstanceEventArgs();
                        NotifyPropertyChanged();
                    }
                }
            }
        }

        internal double ZoomFactor
        {
            get => m_zoomFactor;
            set
            {
                if (m_zoomFactor != value)
                {
                    m_zoomFactor = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Notifies only on change, so UpdateScrollData raises CurrentPageNumber by name where the
        /// value may not have moved.
        /// </summary>
        internal int CurrentPageNumber
        {
            get => m_currentPageNumber;
            set
            {
                if (m_currentPageNumber != value)
                {
                    m_currentPageNumber = value;
                    NotifyPropertyChanged();
                }
            }
        }

        internal event EventHandler<EventArgs> ScrollRequested;

        public event PropertyChangedEventHandler PropertyChanged;

        internal event EventHandler<EventArgs> SinglePageScrollRequested;

        internal event EventHandler<EventArgs> ZoomStarted;

        internal event EventHandler<EventArgs> ZoomEnded;

        internal event EventHandler<EventArgs> ZoomChanged;

        internal event EventHandler<EventArgs> ScrollChanged;
        internal event EventHandler<EventArgs> PageContentsRequested;

        internal event EventHandler<PagesChangedEventArgs> PagesRequested;

        internal event EventHandler<EventArgs> ViewportChanged;

        internal event EventHandler<EventArgs> PauseScrollRequested;

        internal event EventHandler<EventArgs> ResumeScrollRequested;

        internal void RequestToPauseScroll()
        {
            PauseScrollRequested?.Invoke(this, EventArgs.Empty);
        }

        internal void RequestToResumeScroll()
        {
            ResumeScrollRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The default empty name is used by the PageCount, IsSinglePageView, ZoomFactor and
        /// CurrentPageNumber setters. It tells INotifyPropertyChanged listeners that every property
        /// may have changed.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        /// <summary>
        /// Runs on an intermediate scroll whose vertical offset did not increase, unless the range
        /// starts at page 1. It stops if the args' start page still meets the screen. Otherwise it
        /// looks from page 1 for the first visible page. If it finds one, it passes that page minus
        /// one to MethodsNeedToBeUpdated, e.g. page 3 gives 2. If it finds none, it adds the pages
        /// after the start, restores the args' current range from its previous one and raises
        /// PagesRequested. Each branch ends the loop on its first pass.
        /// </summary>
        private void CheckBackward(Rect screenBounds, Dictionary<int, Rect> viewportPages)
        {
            if (m_startPageIndex != 1)
            {
                var existAnyPageInBefore = -1;
                while (existAnyPageInBefore == -1)
                {
                    if (screenBounds.IntersectsWith(new Rect(-m_horizontalOffset, m_bounds[m_pagesChangedEventArgs.CurrentStartPageIndex].Top - m_verticalOffset, m_bounds[m_pagesChangedEventArgs.CurrentStartPageIndex].Width, m_bounds[m_pagesChangedEventArgs.CurrentStartPageIndex].Height)))
                    {
                        return;
                    }
                    else
                    {
                        for (var page = 1; page <= m_pagesChangedEventArgs.CurrentStartPageIndex; page++)
                        {
                            var bounds = m_bounds[page];
                            var offset = new Rect(-m_horizontalOffset, bounds.Top - m_verticalOffset, bounds.Width, bounds.Height);
                            if (screenBounds.IntersectsWith(offset))
                            {
                                existAnyPageInBefore = page - 1;
                                break;
                            }
                        }

                        if (existAnyPageInBefore == -1)
                        {
                            var pageNumber = m_pagesChangedEventArgs.CurrentStartPageIndex + 1;
                            viewportPages.Add(pageNumber, m_bounds[pageNumber]);

                            // The second following page is added only when the start is not the
                            // last page.
                            if (m_pagesChangedEventArgs.CurrentStartPageIndex != m_pageCount)
                            {
                                viewportPages.Add(++pageNumber, m_bounds[pageNumber]);
                            }

                            m_pagesChangedEventArgs.CurrentStartPageIndex = m_pagesChangedEventArgs.PreviousStartPageIndex;
                            m_pagesChangedEventArgs.CurrentEndPageIndex = m_pagesChangedEventArgs.PreviousEndPageIndex;
                            m_pagesChangedEventArgs.ViewportPages = viewportPages;
                            CreatePageChangedEventArgs();
                            return;
                        }
                    }
                }

                MethodsNeedToBeUpdated(viewportPages, existAnyPageInBefore);
            }
        }

        /// <summary>
        /// Single-page form of CheckBackward, applied only when the range starts after page 2. When
        /// no page from 1 to the args' start is visible, it adds the pages after and before the
        /// start. It then raises SinglePageScrollRequested with a SinglePageScrollEventArgs as
        /// sender.
        /// </summary>
        private void CheckSinglePageBackward(Rect screenBounds, Dictionary<int, Rect> viewportPages)
        {
            if (m_startPageIndex > 2)
            {
                var existAnyPageInBefore = -1;
                while (existAnyPageInBefore == -1)
                {
                    if (screenBounds.IntersectsWith(new Rect(-m_horizontalOffset, m_bounds[m_pagesChangedEventArgs.CurrentStartPageIndex].Top - m_verticalOffset, m_bounds[m_pagesChangedEventArgs.CurrentStartPageIndex].Width, m_bounds[m_pagesChangedEventArgs.CurrentStartPageIndex].Height)))
                    {
                        return;
                    }
                    else
                    {
                        for (var page = 1; page <= m_pagesChangedEventArgs.CurrentStartPageIndex; page++)
                        {
                            var bounds = m_bounds[page];
                            var offset = new Rect(-m_horizontalOffset, bounds.Top - m_verticalOffset, bounds.Width, bounds.Height);
                            if (screenBounds.IntersectsWith(offset))
                            {
                                existAnyPageInBefore = page - 1;
                                break;
                            }
                        }

                        if (existAnyPageInBefore == -1)
                        {
                            var pageNumber = m_pagesChangedEventArgs.CurrentStartPageIndex + 1;
                            viewportPages.Add(pageNumber, m_bounds[pageNumber]);
                            pageNumber = m_pagesChangedEventArgs.CurrentStartPageIndex - 1;
                            viewportPages.Add(pageNumber, m_bounds[pageNumber]);

                            // pageNumber now holds the start minus one, so that page is the scroll
                            // target.
                            var singleScrollArgs = new SinglePageScrollEventArgs(new SinglePageScrollArgs(pageNumber, 0), false, true);
                            m_pagesChangedEventArgs.CurrentStartPageIndex = m_pagesChangedEventArgs.PreviousStartPageIndex;
                            m_pagesChangedEventArgs.CurrentEndPageIndex = m_pagesChangedEventArgs.PreviousEndPageIndex;
                            m_pagesChangedEventArgs.ViewportPages = viewportPages;
                            if (SinglePageScrollRequested != null)
                            {
                                SinglePageScrollRequested(singleScrollArgs, m_pagesChangedEventArgs);
                            }
                        }
                    }
                }

                MethodsNeedToBeUpdated(viewportPages, existAnyPageInBefore);
            }
        }

        /// <summary>
        /// Runs on an intermediate scroll when the settled start is below the end or the view moved
        /// down, and stops if the current page still meets the screen. If any page up to the
        /// current one is visible, it passes the page after the current one to
        /// MethodsNeedToBeUpdated. If none is and the current page is not the last, it adds the end
        /// page and the page before the start, then raises PagesRequested. On the last page it only
        /// restores the args' current range.
        /// </summary>
        private void CheckForward(Rect screenBounds, Dictionary<int, Rect> viewportPages)
        {
            if (m_endPageIndex != m_pageCount)
            {
                var existAnyPageInNext = -1;
                while (existAnyPageInNext == -1)
                {
                    if (screenBounds.IntersectsWith(new Rect(-m_horizontalOffset, m_bounds[m_currentPageNumber].Top - m_verticalOffset, m_bounds[m_currentPageNumber].Width, m_bounds[m_currentPageNumber].Height)))
                    {
                        return;
                    }
                    else
                    {
                        for (var page = 1; page <= m_currentPageNumber; page++)
                        {
                            var bounds = m_bounds[page];
                            var offset = new Rect(-m_horizontalOffset, bounds.Top - m_verticalOffset, bounds.Width, bounds.Height);
                            if (screenBounds.IntersectsWith(offset))
                            {
                                existAnyPageInNext = m_currentPageNumber + 1;
                                break;
                            }
                        }

                        if (existAnyPageInNext == -1 && m_currentPageNumber != m_pageCount)
                        {
                            var pageNumber = m_endPageIndex;
                            viewportPages.Add(pageNumber, m_bounds[pageNumber]);
                            if (m_startPageIndex - 1 > 0)
                            {
                                viewportPages.Add(m_startPageIndex - 1, m_bounds[m_startPageIndex - 1]);
                            }

                            m_pagesChangedEventArgs.CurrentStartPageIndex = m_pagesChangedEventArgs.PreviousStartPageIndex;
                            m_pagesChangedEventArgs.CurrentEndPageIndex = m_pagesChangedEventArgs.PreviousEndPageIndex;
                            m_pagesChangedEventArgs.ViewportPages = viewportPages;
                            CreatePageChangedEventArgs();
                        }
                        else if (m_currentPageNumber == m_pageCount)
                        {
                            m_pagesChangedEventArgs.CurrentStartPageIndex = m_pagesChangedEventArgs.PreviousStartPageIndex;
                            m_pagesChangedEventArgs.CurrentEndPageIndex = m_pagesChangedEventArgs.PreviousEndPageIndex;
                            return;
                        }
                    }
                }

                MethodsNeedToBeUpdated(viewportPages, existAnyPageInNext);
            }
        }

        /// <summary>
        /// Snapshots the settled start and end into the args' previous range, which the Check
        /// methods later copy back, then raises PagesRequested with the shared args.
        /// </summary>
        private void CreatePageChangedEventArgs(List<int> currentPages = null)
        {
            m_pagesChangedEventArgs.PreviousStartPageIndex = m_startPageIndex;
            m_pagesChangedEventArgs.PreviousEndPageIndex = m_endPageIndex;
            PagesRequested?.Invoke(this, m_pagesChangedEventArgs);
        }

        /// <summary>
        /// Builds the page set for a jump: the target shifted by minus the last offsets, the page
        /// before the settled start, and the next page when one exists. Index 0 takes pages 0 and 1
        /// instead. The args get the target as start, and as end the page after it unless the
        /// target is 1.
        /// </summary>
        internal void GoToPage(int pageIndex)
        {
            var viewPortPages = new Dictionary<int, Rect>();
            if (pageIndex != 0)
            {
                var bound = m_bounds[pageIndex];
                viewPortPages.Add(pageIndex, new Rect(-m_horizontalOffset, bound.Top - m_verticalOffset, bound.Width, bound.Height));
                if (m_startPageIndex - 1 > 0)
                {
                    viewPortPages.TryAdd(m_startPageIndex - 1, m_bounds[m_startPageIndex - 1]);
                }

                // With 10 pages, target 8 TryAdds page 9, target 9 Adds page 10, and target 10
                // adds nothing.
                if (pageIndex + 1 < m_pageCount)
                {
                    viewPortPages.TryAdd(pageIndex + 1, m_bounds[pageIndex + 1]);
                }
                else if (pageIndex + 1 <= m_pageCount)
                {
                    viewPortPages.Add(pageIndex + 1, m_bounds[pageIndex + 1]);
                }
            }
            else
            {
                viewPortPages.Add(pageIndex, new Rect(-m_horizontalOffset, m_bounds[pageIndex].Top - m_verticalOffset, m_bounds[pageIndex].Width, m_bounds[pageIndex].Height));
                viewPortPages.Add(pageIndex + 1, new Rect(-m_horizontalOffset, m_bounds[pageIndex + 1].Top - m_verticalOffset, m_bounds[pageIndex + 1].Width, m_bounds[pageIndex].Height));
            }

            if (m_pagesChangedEventArgs != null)
            {
                m_pagesChangedEventArgs.CurrentStartPageIndex = pageIndex;
                if (m_pagesChangedEventArgs.CurrentStartPageIndex != 1)
                {
                    m_pagesChangedEventArgs.CurrentEndPageIndex = m_pagesChangedEventArgs.CurrentStartPageIndex + 1;
                }

                m_pagesChangedEventArgs.ViewportPages = viewPortPages;

                m_pagesChangedEventArgs.PreviousStartPageIndex = m_startPageIndex;
                m_pagesChangedEventArgs.PreviousEndPageIndex = m_endPageIndex;
                CreatePageChangedEventArgs();
            }
        }

        /// <summary>
        /// Offsets are taken from the bounds as absolute scroll positions and then filtered by
        /// SetScrollData. YCenter, Fill, Uniform and None leave the view unchanged.
        /// </summary>
        internal void GoToPageAndBounds(int pageIndex, Rect bounds, DisplayPosition boundsDisplayLocation = DisplayPosition.Auto)
        {
            if (boundsDisplayLocation != DisplayPosition.Auto)
            {
                switch (boundsDisplayLocation)
                {
                    case DisplayPosition.XCenter:
                        // Bounds wider than the viewport get horizontal offset 0, which
                        // SetScrollData never applies, so only the vertical move happens.
                        if (bounds.Width > m_viewportWidth)
                        {
                            m_visibleImageWidth = bounds.Width * m_zoomFactor;
                            SetScrollData(0, bounds.Top, m_viewportWidth, m_viewportHeight);
                        }
                        else
                        {
                            // Centres horizontally: left 300, width 200 and a 400-wide viewport
                            // give 300 - 100 = 200.
                            SetScrollData(bounds.Left - ((m_viewportWidth - bounds.Width) / 2), bounds.Top, m_viewportWidth, m_viewportHeight);
                        }

                        break;
                    case DisplayPosition.YCenter:
                        break;
                    case DisplayPosition.Fill:
                        break;
                    case DisplayPosition.Uniform:
                        break;
                    case DisplayPosition.Start:
                        // Start and End pass the bounds' top-left or bottom-right corner,
                        // truncated to whole units, as the offsets.
                        SetScrollData((int)bounds.X, (int)bounds.Y, m_viewportWidth, m_viewportHeight);
                        break;
                    case DisplayPosition.End:
                        SetScrollData((int)(bounds.X + bounds.Width), (int)(bounds.Y + bounds.Height), m_viewportWidth, m_viewportHeight);
                        break;
                    case DisplayPosition.Center:
                        // Both axes centre the same way: top 500, height 100 and an 800-high
                        // viewport give 500 - 350 = 150. Bounds wider than the viewport again
                        // leave the horizontal offset as it was.
                        var left = bounds.Left - ((m_viewportWidth - bounds.Width) / 2);
                        var top = bounds.Top - ((m_viewportHeight - bounds.Height) / 2);
                        if (bounds.Width > m_viewportWidth)
                        {
                            m_visibleImageWidth = (int)(bounds.Width * m_zoomFactor);
                            SetScrollData(0, top, m_viewportWidth, m_viewportHeight);
                        }
                        else
                        {
                            SetScrollData(left, top, m_viewportWidth, m_viewportHeight);
                        }

                        break;
                    case DisplayPosition.None:
                        break;
                }
            }
            else
            {
                // Auto scrolls to the bounds' top and passes minus the last reported horizontal
                // offset, which SetScrollData applies only when it comes out positive.
                SetScrollData(-m_horizontalOffset, bounds.Top, m_viewportWidth, m_viewportHeight);
            }
        }

        internal void InvokeZoomStarted()
        {
            ZoomStarted?.Invoke(this, EventArgs.Empty);
        }

        internal void InvokeZoomEnded()
        {
            ZoomEnded?.Invoke(this, EventArgs.Empty);
        }

        internal void InvokeZoomChanged()
        {
            ZoomChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void InvokeScrollChanged()
        {
            ScrollChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void InvokePagesRequest()
        {
            if (PagesRequested != null)
            {
                PagesRequested(this, m_pagesChangedEventArgs);
            }
        }

        internal void InvokePageContentsRequest()
        {
            if (PageContentsRequested != null)
            {
                PageContentsRequested(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each axis is applied only for an offset above 0 whose far edge stays under the extent
        /// plus half the viewport; zero or negative offsets leave that axis as it was. With a
        /// visible width of 1000 and a viewport of 400, offset 700 passes (1100 &lt; 1200) and 900
        /// fails. ScrollRequested fires only if an axis changed.
        /// </summary>
        internal void SetScrollData(double horizontalOffset, double verticalOffset, double viewportWidth, double viewportHeight)
        {
            var isScrolled = false;
            if (horizontalOffset > 0 && horizontalOffset + viewportWidth < m_visibleImageWidth + (viewportWidth / 2))
            {
                HorizontalOffset = horizontalOffset;
                isScrolled = true;
            }

            // The vertical extent is (last page bottom + first page top) × zoom. Pages 1 and
            // m_pageCount must both exist in the bounds.
            if (verticalOffset > 0 && verticalOffset + viewportHeight < ((m_bounds[m_pageCount].Top + m_bounds[m_pageCount].Height + m_bounds[1].Top) * m_zoomFactor) + (viewportHeight / 2))
            {
                VerticalOffset = verticalOffset;
                isScrolled = true;
            }

            if (isScrolled)
            {
                ScrollRequested?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Scrolls to a page's top at the current zoom. SinglePageScrollRequested is raised first,
        /// with a SinglePageScrollEventArgs as sender, then SetScrollData runs. Its horizontal
        /// value of 0 is never applied, so the horizontal offset stays.
        /// </summary>
        internal void SetCurrentPageNumber(int pageNumber, bool isIntermediateScrolling = false)
        {
            m_visibleImageWidth = (int)(m_bounds[pageNumber].Width * m_zoomFactor);
            var scrollX = 0;
            var scrollY = (int)(m_bounds[pageNumber].Top * m_zoomFactor);
            SinglePageScrollRequested?.Invoke(new SinglePageScrollEventArgs(new SinglePageScrollArgs(pageNumber, 0), isIntermediateScrolling), EventArgs.Empty);
            SetScrollData(scrollX, scrollY, m_viewportWidth, m_viewportHeight);
        }

        internal void UpdateScrollData(double horizontalOffset, double verticalOffset, double viewportWidth, double viewportHeight, bool isIntermediate, bool isVerticallyIncreased = false)
        {
            m_horizontalOffset = horizontalOffset;
            m_verticalOffset = verticalOffset;
            m_viewportHeight = viewportHeight;
            m_viewportWidth = viewportWidth;
            // The screen rect is placed at the origin, while page rects are shifted by
            // minus the offsets. Changing only one side changes which pages count as visible.
            var screenBounds = new Rect(0, 0, viewportWidth, viewportHeight);

            var viewportPages = new Dictionary<int, Rect>();
            // Walks from page 1 to the first page whose shifted rectangle meets the screen.
            var pageNumber = 1;
            var continueScrolling = false;
            while (pageNumber <= m_pageCount && !continueScrolling)
            {
                var bound = m_bounds[pageNumber];
                var offset = new Rect(-horizontalOffset, bound.Top - verticalOffset, bound.Width, bound.Height);
                if (screenBounds.IntersectsWith(offset))
                {
                    if (m_startPageIndex == 0)
                    {
                        m_pagesChangedEventArgs.CurrentStartPageIndex = pageNumber;
                        m_pagesChangedEventArgs.CurrentEndPageIndex = pageNumber;
                    }

                    continueScrolling = true;
                }
                else
                {
                    pageNumber++;
                }
            }

            // The page before the first visible one joins the set as well, unless the first
            // visible page is page 1.
            viewportPages.Add(pageNumber, m_bounds[pageNumber]);
            if (pageNumber != 1)
            {
                viewportPages.Add(pageNumber - 1, m_bounds[pageNumber - 1]);
            }

            var pageIndex = pageNumber + 1;

            // Adds the unbroken run of visible pages after the first one. m_endPageIndex becomes
            // the last page of that run and keeps its old value when only one page is visible.
            while (pageIndex <= m_pageCount)
            {
                var pdfPage = m_bounds[pageIndex];
                var offset = new Rect(-horizontalOffset, pdfPage.Top - verticalOffset, pdfPage.Width, pdfPage.Height);
                if (screenBounds.IntersectsWith(offset))
                {
                    viewportPages.Add(pageIndex, m_bounds[pageIndex]);
                    m_endPageIndex = pageIndex;
                    pageIndex++;
                }
                else
                {
                    break;
                }
            }

            // Only the first call builds the shared args, so VerticalScrollState reflects that
            // first call's direction.
            m_pagesChangedEventArgs ??= new PagesChangedEventArgs(pageNumber, m_endPageIndex, viewportPages, this)
                {
                    VerticalScrollState = isVerticallyIncreased ? ScrollStatus.Increased : ScrollStatus.Decreased,
                    CurrentStartPageIndex = pageNumber,
                    CurrentEndPageIndex = m_endPageIndex,
                };

            CurrentPageNumber = pageNumber;
            var tempStartIndex = m_startPageIndex;

            // A final scroll whose first visible page differs from the settled start and is not
            // page 1.
            if (!isIntermediate && m_startPageIndex != pageNumber && pageNumber != 1)
            {
                m_startPageIndex = pageNumber;
                if (pageNumber != 1)
                {
                    var startIndex = -1;
                    // No page before the first visible one can meet the screen, so the first pass
                    // leaves startIndex at -1, moves pageNumber on by one and announces that page
                    // and the next. The second pass then finds the first visible page: first
                    // visible 5 adds pages 6 and 7, then startIndex is 5.
                    while (startIndex == -1)
                    {
                        for (var page = 1; page < pageNumber; page++)
                        {
                            var bounds = m_bounds[page];
                            var offset = new Rect(-horizontalOffset, bounds.Top - verticalOffset, bounds.Width, bounds.Height);
                            if (screenBounds.IntersectsWith(offset))
                            {
                                startIndex = page;
                                break;
                            }
                        }

                        if (startIndex == -1)
                        {
                            pageNumber++;
                            viewportPages.TryAdd(pageNumber, m_bounds[pageNumber]);

                            if (pageNumber != m_pageCount)
                            {
                                viewportPages.TryAdd(pageNumber + 1, m_bounds[pageNumber + 1]);
                            }

                            CurrentViewportInfo = viewportPages;
                            m_pagesChangedEventArgs.ViewportPages = viewportPages;
                            m_pagesChangedEventArgs.CurrentStartPageIndex = pageNumber;
                            m_pagesChangedEventArgs.CurrentEndPageIndex = m_endPageIndex;
                            CreatePageInstanceEventArgs();
                            NotifyPropertyChanged(nameof(CurrentViewportInfo));
                            NotifyPropertyChanged(nameof(PagesRequested));
                        }
                    }

                    // CurrentPageNumber was set to the first visible page above. When it already
                    // equals startIndex the setter would stay silent, so the name is raised here.
                    if (CurrentPageNumber == startIndex)
                    {
                        NotifyPropertyChanged(nameof(CurrentPageNumber));
                    }
                    else
                    {
                        CurrentPageNumber = startIndex;
                        CreatePageChangedEventArgs();
                        if (m_pagesChangedEventArgs.cleared == true)
                        {
                            m_pagesChangedEventArgs.cleared = false;
                        }
                    }

                    m_startPageIndex = startIndex;
                    StartingPageNumber = m_startPageIndex;
                    NotifyPropertyChanged(nameof(StartingPageNumber));

                    UpdatePageContentsInfo();

                    return;
                }
            }
            else if (isIntermediate)
            {
                // Forward checks run when the settled start is below the end or the view moved
                // down; backward checks run only when the platform is not UWP.
                if (m_startPageIndex < m_endPageIndex)
                {
                    CheckForward(screenBounds, viewportPages);
                }
                else
                {
                    if (isVerticallyIncreased)
                    {
                        CheckForward(screenBounds, viewportPages);
                    }
                    else
                    {
                        if (Device.RuntimePlatform != Device.UWP)
                        {
                            CheckBackward(screenBounds, viewportPages);
                        }
                    }
                }
            }
            else
            {
                // Reached on a final scroll whose start page did not change or that returns to
                // page 1. When the earlier start was page 1, the two pages after the start are
                // added as well.
                m_startPageIndex = pageNumber;
                // Example: earlier start 1, new start 4 in a 5-page document adds page 5, while
                // page 6 is past the count and is skipped.
                if (tempStartIndex == 1)
                {
                    pageNumber = m_startPageIndex + 1;
                    viewportPages.TryAdd(pageNumber, m_bounds[pageNumber]);
                    if (m_startPageIndex + 2 <= m_pageCount)
                    {
                        viewportPages.TryAdd(m_startPageIndex + 2, m_bounds[m_startPageIndex + 2]);
                    }
                }

                CurrentViewportInfo = viewportPages;
                m_pagesChangedEventArgs.ViewportPages = viewportPages;
                m_pagesChangedEventArgs.CurrentStartPageIndex = m_startPageIndex;
                m_pagesChangedEventArgs.CurrentEndPageIndex = m_endPageIndex;
                // CreatePageInstanceEventArgs runs before CreatePageChangedEventArgs snapshots the
                // new range into the args' previous values and raises PagesRequested.
                CreatePageInstanceEventArgs();
                CreatePageChangedEventArgs();
                if (m_pagesChangedEventArgs.cleared == true)
                {
                    m_pagesChangedEventArgs.cleared = false;
                }

                NotifyPropertyChanged(nameof(CurrentPageNumber));
                NotifyPropertyChanged(nameof(CurrentViewportInfo));
                NotifyPropertyChanged(nameof(PagesRequested));

                StartingPageNumber = m_startPageIndex;
                NotifyPropertyChanged(nameof(StartingPageNumber));

                UpdatePageContentsInfo();
            }
        }

        /// <summary>
        /// Positions on page m_currentPageNumber + 1. Unlike SetScrollData, it always sets both
        /// offsets and always raises ScrollRequested, falling back when a given value is out of
        /// range.
        /// </summary>
        internal void SetScrollDataForSinglePageView(double scrollX = 0, double scrollY = 0)
        {
            var pageNumber = m_currentPageNumber + 1;
            var isScrolled = false;
            var pageWidth = m_bounds[pageNumber].Width * m_zoomFactor;
            if (scrollX > 0 && scrollX + m_viewportWidth < pageWidth && (pageWidth > m_viewportWidth))
            {
                HorizontalOffset = scrollX;
                isScrolled = true;
            }
            else
            {
                // Fallback order: a nonzero scrollX as given, else centre a page wider than the
                // viewport, else 0. A 1200-wide zoomed page in an 800-wide viewport gives 200.
                HorizontalOffset = scrollX != 0 ? scrollX : pageWidth > m_viewportWidth ? (pageWidth - m_viewportWidth) / 2 : 0;
                isScrolled = true;
            }

            // The vertical extent here ends at the shown page's bottom, not the last page's.
            if (scrollY > 0 && scrollY + m_viewportHeight < ((m_bounds[pageNumber].Top + m_bounds[pageNumber].Height + m_bounds[1].Top) * m_zoomFactor) + (m_viewportHeight / 2))
            {
                VerticalOffset = scrollY;
                isScrolled = true;
            }
            else
            {
                // The fallback puts the page top 10 units below the top of the view: top 2000 at
                // zoom 1.5 gives 2990.
                VerticalOffset = (m_bounds[pageNumber].Top * m_zoomFactor) - 10;
                isScrolled = true;
            }

            if (isScrolled)
            {
                ScrollRequested?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Keeps the visible width at least the viewport width: a 600-wide page at zoom 0.5 is 300,
        /// so an 800 viewport width is used instead. CurrentViewportInfo is rebuilt from the
        /// settled start to end page, and is empty when the end is below the start.
        /// </summary>
        internal void UpdateZoomData(double zoomFactor)
        {
            if (zoomFactor * m_bounds[m_currentPageNumber].Width < m_viewportWidth)
            {
                m_visibleImageWidth = m_viewportWidth;
            }
            else
            {
                m_visibleImageWidth = zoomFactor * m_bounds[m_currentPageNumber].Width;
            }

            ZoomFactor = zoomFactor;
            CurrentViewportInfo = new Dictionary<int, Rect>();

            for (var pageIndex = m_startPageIndex; pageIndex <= m_endPageIndex; pageIndex++)
            {
                CurrentViewportInfo.Add(pageIndex, m_bounds[pageIndex]);
            }

            NotifyPropertyChanged(nameof(CurrentViewportInfo));
        }

        /// <summary>
        /// Resets zoom, offsets, viewport info and the page range to their initial values; the
        /// bounds, page count and shared args are kept. Setting IsSinglePageView to false has no
        /// effect in its setter.
        /// </summary>
        internal void Unload()
        {
            IsSinglePageView = false;
            ZoomFactor = 0;
            HorizontalOffset = 0;
            VerticalOffset = 0;
            CurrentViewportInfo = new Dictionary<int, Rect>();
            m_startPageIndex = 1;
            m_endPageIndex = 0;
            CreatePageInstanceEventArgs();
        }
    }
}
