using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Contains the event data for the <see cref="CalvaRo.SignatureCreated"/> event.
    /// </summary>
    public class SignatureCreatedEventArgs : EventArgs
    {
        private object signature;

        /// <summary>
        /// Gets the signature created when using appearance.
        /// </summary>
        /// <value>
        /// Gets the signature created.
        /// </value>
        public object Signature
        {
            get => this.signature;
            private set => this.signature = value;
        }

        /// <summary>
        /// The signature is fixed at construction. The private setter lets handlers read it but
        /// never replace it.
        /// </summary>
        internal SignatureCreatedEventArgs(object signature)
        {
            this.Signature = signature;
        }
    }
}
