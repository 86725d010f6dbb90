namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the possible values for the line ending styles.
    /// </summary>
    public enum LineEndingStyle
    {
        /// <summary>
        /// Specifies the none value.
        /// </summary>
        None,

        /// <summary>
        /// Specifies the open arrow value.
        /// </summary>
        Open,
    }
}
