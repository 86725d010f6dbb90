namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Specifies how the text search compares the text.
    /// </summary>
    public enum TextSearchOptions
    {
        /// <summary>Ignores case.</summary>
        None = 0,

        /// <summary>Matches case.</summary>
        MatchCase = 1
    }

    /// <summary>
    /// Whether the last scroll moved the viewport down or up.
    /// </summary>
    internal enum ScrollStatus
    {
        Increased,
        Decreased
    }

    /// <summary>
    /// How long a toast message stays.
    /// </summary>
    internal enum ToastDurationLength
    {
        Short,
        Long
    }

    /// <summary>
    /// The format annotations are exported in.
    /// </summary>
    internal enum AnnotationDataFormat
    {
        XFdf
    }
}
