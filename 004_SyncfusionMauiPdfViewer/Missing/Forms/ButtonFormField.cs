using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class ButtonFormField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonFormField"/> class over a push button
        /// field of the document.
        /// </summary>
        internal ButtonFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
        }
    }
}
