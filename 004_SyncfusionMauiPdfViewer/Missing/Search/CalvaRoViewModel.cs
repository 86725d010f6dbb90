namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CalvaRoViewModel
    {
        /// <summary>The viewer's text search.</summary>
        internal TextSearchHelper TextSearchHelper { get; } = new TextSearchHelper();

        /// <summary>Whether the search bar is open.</summary>
        internal bool IsSearchVisible { get; private set; }

        /// <summary>
        /// Opens the search bar, or closes it. Either way the search starts afresh: the queued
        /// search is cancelled and the matches are dropped.
        /// </summary>
        internal void ToggleSearch()
        {
            this.IsSearchVisible = !this.IsSearchVisible;
            this.TextSearchHelper.ClearSearch();
            this.SearchToggled?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Occurs when the search bar opens or closes.</summary>
        internal event System.EventHandler? SearchToggled;
    }
}
