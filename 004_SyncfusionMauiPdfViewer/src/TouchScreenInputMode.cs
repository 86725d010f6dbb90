namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Specifies the input mode for touch screen events.
    /// </summary>
    public enum TouchScreenInputMode
    {
        /// <summary>
        /// Allows the user to draw with their finger or stylus.
        /// </summary>
        FingerAndStylus,
        /// <summary>
        /// Allows the user to draw only with the stylus, disabling finger input.
        /// </summary>
        Stylus
    }
}
