namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the state of an ink annotation.
    /// </summary>
    internal enum InkState
    {
        /// <summary>
        /// Specifies the dry value.
        /// </summary>
        Dry,
        /// <summary>
        /// Specifies the wet value.
        /// </summary>
        Wet
    }
}
