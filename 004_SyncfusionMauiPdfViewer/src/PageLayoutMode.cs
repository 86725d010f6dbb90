namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the page layout modes available for the CalvaRo.
    /// </summary>
    public enum PageLayoutMode
    {
        /// <summary>
        /// Specifies that pages are arranged in a continuous vertical order (default mode).
        /// </summary>
        Continuous = 0,

        /// <summary>
        /// Specifies that pages are displayed one at a time (vertical or horizontal scroll direction).
        /// </summary>
        Single = 1,

        /// <summary>
        /// Specifies that pages are displayed two at a time, side by side.
        /// </summary>
        TwoPage = 2
    }

}
