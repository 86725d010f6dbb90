/*
 * Searches a loaded PDF for text page by page with PdfTextExtractor. It stores the match
 * rectangles of each page that has matches, and tracks the current and previous match as a page
 * key plus an index into that page's list. SearchText runs UpdateSearchInfo from StartingPageIndex
 * to the last page, then raises SearchProgress once, marked complete. GoToNextMatch and
 * GoToPreviousMatch move the current match, re-running Find on nearby pages when they cross a
 * page, and raise CurrentMatchChanged. AssignDocumentManager must run before searching or crossing
 * pages, since both read the document through it.
 */
using System.Collections.Generic;
using Syncfusion.Pdf.Parsing;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TextSearchManager
    {
        /// <summary>
        /// Null until AssignDocumentManager is called; while null, SearchText does nothing past its
        /// empty-text check, and the page-crossing navigation paths dereference it directly.
        /// </summary>
        private PdfDocumentManager? m_documentManager;

        private CancellationTokenSource m_cancellationTokenSource;

        /// <summary>
        /// Created on the first non-empty search and reused by later ones, with its SearchResult
        /// pointed at SearchResults again each time.
        /// </summary>
        private TextSearchProgressEventArgs m_searchProgressEventArgs;

        /// <summary>
        /// Set true just before the page loop in SearchText and back to false after SearchProgress
        /// has been raised.
        /// </summary>
        internal bool IsSearchProgressing;

        /// <summary>
        /// First page index searched by SearchText, and the value Clear and ClearMatchCollection
        /// restore into SearchResults.CurrentParsedPageIndex.
        /// </summary>
        internal int StartingPageIndex { get; set; }

        /// <summary>
        /// Page key of the current match in MatchCollection, paired with CurrentInstanceItemIndex
        /// as the index into that page's list.
        /// </summary>
        internal int CurrentInstancePageIndex { get; private set; }

        internal int CurrentInstanceItemIndex { get; private set; }

        /// <summary>
        /// Copied from the current indices just before each move, so CurrentMatchChanged listeners
        /// can see the position being left.
        /// </summary>
        internal int PreviousInstanceItemIndex { get; private set; }

        internal int PreviousInstancePageIndex { get; private set; }

        /// <summary>
        /// Only pages with at least one match get a key, so a page index may be absent; each value
        /// is the list Find returned for that page.
        /// </summary>
        internal Dictionary<int, List<Rect>> MatchCollection { get; private set; }

        internal TextSearchResult SearchResults { get; private set; }

        internal TextSearchSettings Settings { get; set; }

        internal event EventHandler<EventArgs> SearchStarted;

        internal event EventHandler<EventArgs> CurrentMatchChanged;

        internal event EventHandler<TextSearchProgressEventArgs> SearchProgress;

        internal event EventHandler<EventArgs> SearchEnded;

        public TextSearchManager()
        {
            MatchCollection = new Dictionary<int, List<Rect>>();
            // The result object keeps a reference back to this manager, so its public
            // GoToNextMatch, GoToPreviousMatch and Clear forward here.
            SearchResults = new TextSearchResult(this);
        }

        /// <summary>
        /// Steps to the next rectangle on the same page while one remains, e.g. item 1 to item 2 of
        /// three. At the page's last item it scans later pages and moves to the first item of the
        /// next page with matches. With no matches at all, nothing changes and no event is raised.
        /// </summary>
        internal void GoToNextMatch()
        {
            if (MatchCollection.TryGetValue(CurrentInstancePageIndex, out var matches) && CurrentInstanceItemIndex + 1 < matches.Count)
            {
                PreviousInstancePageIndex = CurrentInstancePageIndex;
                PreviousInstanceItemIndex = CurrentInstanceItemIndex;
                CurrentInstanceItemIndex++;
                CurrentMatchChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (MatchCollection.Count > 0)
            {
                var parsedPageIndex = CurrentInstancePageIndex + 1;
                // Later pages are parsed on demand, starting after the page of the current match.
                while (parsedPageIndex < (int)m_documentManager.LoadedDocument.PageCount)
                {
                    var loadedPage = m_documentManager.LoadedDocument.Pages[parsedPageIndex];
                    var extractor = new PdfTextExtractor(loadedPage);

                    var totalInstances = extractor.Find(SearchResults.PreviousSearchText, SearchResults.PreviousSearchOption);
                    if (totalInstances.Count != 0)
                    {
                        // The page's own matches are taken off the running total to give the
                        // number of its first match: a total of 10 with 4 matches here gives 7.
                        SearchResults.CurrentMatchIndex = SearchResults.TotalMatchesCount - totalInstances.Count + 1;
                        break;
                    }
                    else
                    {
                        // Count is zero in this branch, so only the parsed-page counter moves past
                        // the empty page.
                        SearchResults.TotalMatchesCount += totalInstances.Count;
                        SearchResults.CurrentParsedPageIndex++;
                    }

                    parsedPageIndex++;
                }

                // Past the last page with matches, the walk wraps to the first one.
                if (parsedPageIndex == (int)m_documentManager.LoadedDocument.PageCount)
                    parsedPageIndex = MatchCollection.Keys.Min();
                PreviousInstancePageIndex = CurrentInstancePageIndex;
                PreviousInstanceItemIndex = CurrentInstanceItemIndex;
                CurrentInstancePageIndex = parsedPageIndex;
                CurrentInstanceItemIndex = 0;
                CurrentMatchChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Steps back one rectangle while the item index is above zero. At item 0 of a page other
        /// than 0, it either ends the walk or scans earlier pages for the nearest one with matches.
        /// It ends the walk when the current match is the first or none. At page 0 item 0 nothing
        /// happens.
        /// </summary>
        internal void GoToPreviousMatch()
        {
            if (CurrentInstanceItemIndex != 0)
            {
                PreviousInstancePageIndex = CurrentInstancePageIndex;
                PreviousInstanceItemIndex = CurrentInstanceItemIndex;
                CurrentInstanceItemIndex--;
                CurrentMatchChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (CurrentInstancePageIndex != 0)
            {
                var parsedPageIndex = CurrentInstancePageIndex - 1;
                // The total match count is zeroed, and the parsed page and the page made current
                // both go back to StartingPageIndex. SearchEnded is raised before
                // CurrentMatchChanged.
                if (SearchResults.CurrentMatchIndex == 1 || SearchResults.CurrentMatchIndex == 0)
                {
                    SearchResults.TotalMatchesCount = 0;
                    SearchResults.CurrentParsedPageIndex = StartingPageIndex;
                    parsedPageIndex = StartingPageIndex;
                    SearchEnded?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    // Scans backward from the page before the current match. The first page with matches makes
                    // its last match current.
                    while (parsedPageIndex >= 0)
                    {
                        var loadedPage = m_documentManager.LoadedDocument.Pages[parsedPageIndex];
                        var extractor = new PdfTextExtractor(loadedPage);
                        var totalInstances = extractor.Find(SearchResults.PreviousSearchText, SearchResults.PreviousSearchOption);
                        if (totalInstances.Count != 0)
                        {
                            // The matches are counted when searched; the index is that of the page's last match.
                            SearchResults.CurrentMatchIndex = MatchCollection.Where(page => page.Key <= parsedPageIndex).Sum(page => page.Value.Count);
                            // Example: two matches on page 1 and three on page 4; landing on page
                            // 4 gives match index 5 and item index 2.
                            CurrentInstancePageIndex = parsedPageIndex;
                            CurrentInstanceItemIndex = totalInstances.Count - 1;
                            break;
                        }
                        else if (parsedPageIndex == StartingPageIndex)
                        {
                            // Reached when the scan passes StartingPageIndex without a match
                            // there; SearchEnded is raised, but the scan still goes on toward page
                            // 0.
                            SearchEnded?.Invoke(this, EventArgs.Empty);
                        }

                        parsedPageIndex--;
                    }

                    // With no earlier page with matches, the current match stays.
                    if (parsedPageIndex < 0)
                        parsedPageIndex = CurrentInstancePageIndex;
                }

                PreviousInstancePageIndex = CurrentInstancePageIndex;
                PreviousInstanceItemIndex = CurrentInstanceItemIndex;
                CurrentInstancePageIndex = parsedPageIndex;
                SearchResults.CurrentParsedPageIndex = parsedPageIndex;
                CurrentMatchChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void AssignDocumentManager(PdfDocumentManager documentManager)
        {
            m_documentManager = documentManager;
        }

        /// <summary>
        /// A null or empty text only reports a completed search with the existing results and
        /// changes no state.
        /// </summary>
        internal void SearchText(string searchText, CancellationTokenSource cancellationTokenSource, TextSearchOptions searchOption = TextSearchOptions.None)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                SearchProgress?.Invoke(this, new TextSearchProgressEventArgs(SearchResults) { IsSearchCompleted = true });
                return;
            }

            if (m_documentManager != null)
            {
                var pdfLoadedDocument = m_documentManager.LoadedDocument;
                IsSearchProgressing = true;
                UpdateSearchInfo(searchText, searchOption, pdfLoadedDocument, StartingPageIndex, (int)pdfLoadedDocument.PageCount - 1);
                m_searchProgressEventArgs ??= new TextSearchProgressEventArgs(SearchResults);
                m_searchProgressEventArgs.SearchResult = SearchResults;
                // Takes CurrentParsedPageIndex as it stands: a rerun resets it to
                // StartingPageIndex, and the page loop leaves it there.
                m_searchProgressEventArgs.TotalPagesSearched = SearchResults.CurrentParsedPageIndex;
                m_searchProgressEventArgs.IsSearchCompleted = true;
                SearchProgress?.Invoke(this, m_searchProgressEventArgs);
                IsSearchProgressing = false;
            }
        }

        /// <summary>
        /// Forgetting the previous text makes the next SearchText rerun even for the same text.
        /// TotalMatchesCount and CurrentMatchIndex stay until that rerun clears them through Reset.
        /// </summary>
        internal void Clear()
        {
            PreviousInstanceItemIndex = CurrentInstanceItemIndex = PreviousInstancePageIndex = CurrentInstancePageIndex = 0;
            SearchResults.CurrentParsedPageIndex = StartingPageIndex;
            SearchResults.PreviousSearchText = null;
            MatchCollection.Clear();
        }

        private void UpdatePreviousData()
        {
            PreviousInstancePageIndex = CurrentInstancePageIndex;
            PreviousInstanceItemIndex = CurrentInstanceItemIndex;
        }

        private void UpdateSearchInfo(string text, TextSearchOptions searchOption, PdfLoadedDocument pdfLoadedDocument, int startPageIndex, int endPageIndex)
        {
            // Reruns the search when there is no earlier text, the text differs ignoring case, or
            // a MatchCase search differs in case. It also reruns when the option changed and either
            // the texts are equal ignoring case or the earlier option was not MatchCase and the
            // texts differ. For example, "Pdf" after "pdf" with None returns early and keeps the
            // stored matches, which are the same.
            if (SearchResults.PreviousSearchText == null || (SearchResults.PreviousSearchOption != searchOption && (SearchResults.PreviousSearchText.ToLower() == text.ToLower() || (SearchResults.PreviousSearchOption != TextSearchOptions.MatchCase && SearchResults.PreviousSearchText != text))) || (SearchResults.PreviousSearchText.ToLower() != text.ToLower()) || (searchOption == TextSearchOptions.MatchCase && SearchResults.PreviousSearchText != text))
            {
                Reset();
                SearchResults.PreviousSearchText = text;
                SearchResults.PreviousSearchOption = searchOption;
            }
            else
            {
                return;
            }

            // Pages are walked in ascending order, so the first page with matches becomes current,
            // with item index 0 from Reset. Add meets no duplicate key because Reset emptied the
            // collection first.
            for (var pageIndex = startPageIndex; pageIndex <= endPageIndex; pageIndex++)
            {
                var loadedPage = pdfLoadedDocument.Pages[pageIndex];
                var extractor = new PdfTextExtractor(loadedPage);
                var instances = extractor.Find(text, searchOption);
                if (instances.Count > 0)
                {
                    if (MatchCollection.Count == 0)
                    {
                        CurrentInstancePageIndex = pageIndex;
                    }

                    MatchCollection.Add(pageIndex, instances);
                    SearchResults.TotalMatchesCount += instances.Count;
                }
            }
        }

        private void ClearMatchCollection()
        {
            // Each list is emptied before the dictionary, so any list still held elsewhere, such
            // as by an event listener, ends up empty too.
            foreach (var matches in MatchCollection.Values)
            {
                matches.Clear();
            }

            MatchCollection.Clear();
            CurrentInstancePageIndex = 0;
            PreviousInstancePageIndex = 0;
            CurrentInstanceItemIndex = 0;
            PreviousInstanceItemIndex = 0;
            SearchResults.CurrentMatchIndex = 0;
            SearchResults.TotalMatchesCount = 0;
            SearchResults.CurrentParsedPageIndex = StartingPageIndex;
        }

        private void Reset()
        {
            ClearMatchCollection();
        }
    }
}
