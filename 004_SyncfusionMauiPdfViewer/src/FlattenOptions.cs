namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the flatten value options.
    /// </summary>
    public enum FlattenOptions
    {
        /// <summary>
        /// The flatten functionality is not there.
        /// </summary>
        None = 0,

        /// <summary>
        /// The flatten functionality is not supported.
        /// </summary>
        Unsupported = 1

    }
}
