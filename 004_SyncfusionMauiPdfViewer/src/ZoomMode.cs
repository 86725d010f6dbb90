namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a Zoom functionality of CalvaRo.
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// Zoom to the actual size of page.
        /// </summary>
        Default,

        /// <summary>
        /// Zoom to fit the page width using zoom factor.
        /// </summary>
        FitToWidth,

        /// <summary>
        /// Zoom to fit the page using zoom factor.
        /// </summary>
        FitToPage
    }
}
