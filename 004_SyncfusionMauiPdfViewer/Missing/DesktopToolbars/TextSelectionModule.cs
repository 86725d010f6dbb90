namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The text selected on a page.
    /// </summary>
    internal class TextSelectionModule
    {
        internal string? SelectedText { get; set; }

        /// <summary>The number of the page the selection is on, from 1; 0 without a selection.</summary>
        internal int PageNumber { get; set; }

        internal void ClearSelection()
        {
            this.SelectedText = null;
            this.PageNumber = 0;
        }
    }
}
