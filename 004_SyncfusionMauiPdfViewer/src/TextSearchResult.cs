namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    ///  Represents the results of a text search operation within a PDF document.
    /// </summary>
    /// <example>
    /// The following example demonstrates how to access the search results from the <see cref="Syncfusion.Maui.PdfViewer.TextSearchProgressEventArgs"/> event and retrieve total match count.
    /// </example>
    /// <code lang="C#">
    /// <![CDATA[
    /// using Syncfusion.Maui.PdfViewer;
    /// using System;
    /// public class MainPage
    /// {
    ///     CalvaRo PdfViewer;
    ///     private void ConfigurePDFViewer()
    ///     {
    ///         PdfViewer = new CalvaRo();
    ///         PdfViewer.SearchProgress += PdfViewer_SearchProgress;
    ///     }
    ///     
    ///     private void PdfViewer_SearchProgress(object sender, TextSearchProgressEventArgs e)
    ///     {
    ///         TextSearchResult searchResult = e.SearchResult;
    ///         int totalMatchCount = searchResult.TotalMatchesCount;
    ///     }
    /// }
    /// ]]>
    /// </code>
    public partial class TextSearchResult
    {
        /// <summary>
        /// Zero-based index of the page last parsed in the loaded document. Clear and a new search
        /// reset it to the manager's starting page index.
        /// </summary>
        internal int CurrentParsedPageIndex;
        /// <summary>
        /// Null means no search is active. The next search then always reruns instead of reusing
        /// the earlier matches.
        /// </summary>
        internal string? PreviousSearchText;
        /// <summary>
        /// Option of the search that produced the current matches. Stepping between matches re-runs
        /// Find on further pages with this option.
        /// </summary>
        internal TextSearchOptions PreviousSearchOption;
        /// <summary>
        /// Null only if the result was created without a manager. The public navigation methods
        /// then do nothing.
        /// </summary>
        private TextSearchManager? m_textSearchManager;

        /// <summary>
        /// Gets the total number of text matches found for the current search.
        /// </summary>
        /// <value>Gets the total text match count.</value>
        public int TotalMatchesCount { get; internal set; }

        /// <summary>
        /// Gets the index of the currently active match within the search results.
        /// </summary>
        /// <value> Gets the current index of the match.</value>
        public int CurrentMatchIndex { get; internal set; }

        /// <summary>
        /// Every result is bound to one manager, which owns the match state these methods act on.
        /// </summary>
        internal TextSearchResult(TextSearchManager textSearchManager)
        {
            m_textSearchManager = textSearchManager;
        }

        /// <summary>
        /// Navigates to the next match in the search results.
        /// </summary>
        /// <example>
        /// The following example demonstrates how to navigate to the next match in the search results.
        /// <code lang="C#">
        /// <![CDATA[
        /// using Syncfusion.Maui.PdfViewer;
        /// using System;
        /// public class MainPage
        /// {
        ///     CalvaRo PdfViewer;
        ///     private void ConfigurePDFViewer()
        ///     {
        ///         PdfViewer = new CalvaRo();
        ///         PdfViewer.SearchProgress += PdfViewer_SearchProgress;
        ///     }
        ///     
        ///     private void PdfViewer_SearchProgress(object sender, TextSearchProgressEventArgs e)
        ///     {
        ///         TextSearchResult searchResult = e.SearchResult;
        ///         searchResult.GoToNextMatch();
        ///     }
        /// }
        /// ]]>
        /// </code>
        public void GoToNextMatch()
        {
            // Does nothing when there is no manager. Otherwise it may parse further pages and
            // raise the manager's CurrentMatchChanged.
            m_textSearchManager?.GoToNextMatch();
        }

        /// <summary>
        /// Navigates to the previous match in the search results.
        /// </summary>
        /// <example>
        /// The following example demonstrates how to navigate to the previous match in the search results.
        /// <code lang="C#">
        /// <![CDATA[
        /// using Syncfusion.Maui.PdfViewer;
        /// using System;
        /// public class MainPage
        /// {
        ///     CalvaRo PdfViewer;
        ///     private void ConfigurePDFViewer()
        ///     {
        ///         PdfViewer = new CalvaRo();
        ///         PdfViewer.SearchProgress += PdfViewer_SearchProgress;
        ///     }
        ///     
        ///     private void PdfViewer_SearchProgress(object sender, TextSearchProgressEventArgs e)
        ///     {
        ///         TextSearchResult searchResult = e.SearchResult;
        ///         searchResult.GoToPreviousMatch();
        ///     }
        /// }
        /// ]]>
        /// </code>
        public void GoToPreviousMatch()
        {
            // Does nothing when there is no manager. Going back past the first match raises the
            // manager's SearchEnded.
            m_textSearchManager?.GoToPreviousMatch();
        }

        /// <summary>
        /// Clears all search results and resets highlighting in the PDF Viewer.
        /// </summary>
        /// <example>
        /// The following example demonstrates how to clear search results in the PDF Viewer.
        /// <code lang="C#">
        /// <![CDATA[
        /// using Syncfusion.Maui.PdfViewer;
        /// using System;
        /// public class MainPage
        /// {
        ///     CalvaRo PdfViewer;
        ///     private void ConfigurePDFViewer()
        ///     {
        ///         PdfViewer = new CalvaRo();
        ///         PdfViewer.SearchProgress += PdfViewer_SearchProgress;
        ///     }
        ///     
        ///     private void PdfViewer_SearchProgress(object sender, TextSearchProgressEventArgs e)
        ///     {
        ///         TextSearchResult searchResult = e.SearchResult;
        ///         searchResult.Clear();
        ///     }
        /// }
        /// ]]>
        /// </code>
        public void Clear()
        {
            // Clears positions and text but keeps TotalMatchesCount and CurrentMatchIndex as they
            // were.
            m_textSearchManager?.Clear();
        }
    }
}
