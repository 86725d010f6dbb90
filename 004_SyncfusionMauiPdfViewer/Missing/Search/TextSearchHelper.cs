using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The viewer's text search as the search bar and the search dialog use it. Each search of the
    /// <see cref="TextSearchManager"/> is queued on the UI thread and runs after the work that asked
    /// for it, so a handler attached when the call returns still hears its progress.
    /// </summary>
    internal class TextSearchHelper
    {
        private readonly IDispatcher? dispatcher = Dispatcher.GetForCurrentThread();

        /// <summary>Runs the searches; the core assigns it the document manager on load.</summary>
        internal TextSearchManager Manager { get; } = new TextSearchManager();

        /// <summary>The text entry of the search bar.</summary>
        internal Entry? SearchEntry { get; set; }

        /// <summary>Whether the searches of the viewer match case.</summary>
        internal bool IsCaseSensitive { get; set; }

        /// <summary>The matches found, per zero-based page index.</summary>
        internal Dictionary<int, List<Rect>> SearchResults => this.Manager.MatchCollection;

        /// <summary>The zero-based index of the page the searches start from.</summary>
        internal int CurrentPageIndex
        {
            get => this.Manager.StartingPageIndex;
            set => this.Manager.StartingPageIndex = value;
        }

        /// <summary>Occurs when a search reports progress: the manager's event, as the result's SearchProgress is.</summary>
        internal event EventHandler<TextSearchProgressEventArgs> SearchResultProgress
        {
            add => this.Manager.SearchProgress += value;
            remove => this.Manager.SearchProgress -= value;
        }

        /// <summary>Starts a search and returns its result at once; its progress follows on the result's SearchProgress.</summary>
        internal Task<TextSearchResult> SearchTextAsync(string text, TextSearchOptions options)
        {
            this.SearchAsync(text, options);
            return Task.FromResult(this.Manager.SearchResults);
        }

        /// <summary>
        /// Queues a search, which a Cancel before its turn skips. The task ends once it has run.
        /// Without a dispatcher (no UI thread) the search runs at once.
        /// </summary>
        internal Task SearchAsync(string text, TextSearchOptions options)
        {
            var cancellation = new CancellationTokenSource();
            this.Manager.SearchCancellation = cancellation;
            Action search = () =>
            {
                if (!cancellation.IsCancellationRequested)
                {
                    this.Manager.SearchText(text, cancellation, options);
                }
            };
            if (this.dispatcher == null)
            {
                search();
                return Task.CompletedTask;
            }

            return this.dispatcher.DispatchAsync(search);
        }

        /// <summary>Cancels the queued search and drops the matches and the searched text.</summary>
        internal void ClearSearch()
        {
            this.Manager.CancelSearch();
            this.Manager.Clear();
        }
    }
}
