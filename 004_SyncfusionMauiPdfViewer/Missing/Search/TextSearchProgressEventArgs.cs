namespace Syncfusion.Maui.PdfViewer
{
    public partial class TextSearchProgressEventArgs
    {
        /// <summary>Whether the search has ended: set on the report made once every page is searched.</summary>
        internal bool IsSearchCompleted { get; set; }
    }
}
