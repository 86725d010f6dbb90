using System.Threading;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TextSearchManager
    {
        /// <summary>Sets the cancellation of the search queued last.</summary>
        internal CancellationTokenSource SearchCancellation
        {
            set => m_cancellationTokenSource = value;
        }

        /// <summary>Cancels the search queued last, so that it does not run if it has not yet.</summary>
        internal void CancelSearch()
        {
            m_cancellationTokenSource?.Cancel();
        }
    }
}
