namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Interface for the signature creation view.
    /// </summary>
    internal interface ISignatureCreateView
    {
        /// <summary>
        /// Reset the local canvas.
        /// </summary>
        internal void Reset();

        /// <summary>
        /// Creates the signature.
        /// </summary>
        internal SignatureItem GetSignatureItem();
    }
}
