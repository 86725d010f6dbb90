using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class RadioButtonFormField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadioButtonFormField"/> class over a radio
        /// button group of the document, with its items and selection.
        /// </summary>
        internal RadioButtonFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
            this.UpdateImportedValue();
        }
    }
}
