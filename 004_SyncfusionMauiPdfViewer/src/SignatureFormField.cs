/*
 * Holds a signature field's user-set Signature with change notification, and separately the
 * Annotation linked through SetSignature; Reset clears both.
 */
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a signature field in a form.
    /// </summary>
    public partial class SignatureFormField : FormField
    {
        private object signature;

        internal object? AssociatedSignature { get; private set; }

        /// <summary>
        /// Sets the signature of the signature field.
        /// </summary>
        public object? Signature
        {
            get => this.signature;
            set
            {
                if (this.signature != value)
                {
                    object? previous = this.signature;
                    this.signature = value;
                    this.OnPropertyChanged(nameof(this.Signature), previous, this.signature);
                }
            }
        }

        internal void SetSignature(Annotation signature)
        {
            this.AssociatedSignature = signature;
        }

        internal override void Reset()
        {
            this.AssociatedSignature = null;
            // Going through the setter raises PropertyChanged when a signature was present, while
            // AssociatedSignature above is cleared without any notification.
            this.Signature = null;
        }
    }
}
