namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the type of built-in text markup annotation.
    /// </summary>
    internal enum TextMarkupAnnotationType
    {
        /// <summary>
        /// Specifies the highlight type.
        /// </summary>
        Highlight,

        /// <summary>
        /// Specifies the underline type.
        /// </summary>
        Underline,

        /// <summary>
        /// Specifies the squiggly line.
        /// </summary>
        Squiggly,

        /// <summary>
        /// Specifies the strikethrough type.
        /// </summary>
        StrikeOut
    }
}
