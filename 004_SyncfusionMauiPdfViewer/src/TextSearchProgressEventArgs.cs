namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Provides data for the <see cref="CalvaRo.SearchProgress"/> event, containing the search results found so far and the number of pages that have been processed.
    /// </summary>
    /// <example>
    /// The following example demonstrates how to use the <see cref="CalvaRo.SearchProgress"/> event to track the progress of the text search.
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
    ///         var searchResults = e.SearchResult;
    ///         int totalPagesCount = e.TotalPagesSearched;
    ///     }
    /// }
    /// ]]>
    /// </code>
    /// </example>
    public partial class TextSearchProgressEventArgs : EventArgs
    {
        /// <summary>
        /// TotalPagesSearched stays 0 until the caller sets it. The manager reuses one instance
        /// across progress events, so a handler that keeps it will see later values.
        /// </summary>
        internal TextSearchProgressEventArgs(TextSearchResult searchResults)
        {
            SearchResult = searchResults;
        }
        /// <summary>
        /// Gets the collection of text matches currently found based on the search criteria.
        /// </summary>
        /// <value>Gets the search results from PDF viewer.</value>
        public TextSearchResult SearchResult { get; internal set; }

        /// <summary>
        /// Gets the number of PDF pages that have been processed so far during the text search operation.
        /// </summary>
        /// <value>Gets the total processed page count.</value>
        public int TotalPagesSearched { get; internal set; }
    }
}
