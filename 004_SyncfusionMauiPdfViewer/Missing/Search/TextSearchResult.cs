namespace Syncfusion.Maui.PdfViewer
{
    public partial class TextSearchResult
    {
        /// <summary>Occurs when the search reports progress: the manager's SearchProgress event.</summary>
        internal event EventHandler<TextSearchProgressEventArgs> SearchProgress
        {
            add => m_textSearchManager.SearchProgress += value;
            remove => m_textSearchManager.SearchProgress -= value;
        }

        /// <summary>Cancels the search that was queued last, if it has not run yet.</summary>
        internal void Cancel()
        {
            m_textSearchManager?.CancelSearch();
        }
    }
}
