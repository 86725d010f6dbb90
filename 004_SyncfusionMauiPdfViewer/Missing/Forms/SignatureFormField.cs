using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class SignatureFormField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureFormField"/> class over a signature
        /// field of the document.
        /// </summary>
        internal SignatureFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
        }
    }
}
