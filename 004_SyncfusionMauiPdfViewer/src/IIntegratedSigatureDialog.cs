namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Interface for the integrated signature dialog.
    /// </summary>
    internal interface IIntegratedSigatureDialog
    {
        /// <summary>
        /// Occurs when a signature is created.
        /// </summary>
        internal event EventHandler? SignatureCreated;

        /// <summary>
        /// Occurs when closing is requested.
        /// </summary>
        internal event EventHandler? CloseRequested;
    }
}
