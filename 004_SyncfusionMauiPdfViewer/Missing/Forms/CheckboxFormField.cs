using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CheckboxFormField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckboxFormField"/> class over a check box
        /// field of the document, with its checked state.
        /// </summary>
        internal CheckboxFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
            this.UpdateImportedValue();
        }

        /// <summary>
        /// Gets or sets the checked state; the same as <see cref="IsChecked"/>.
        /// </summary>
        internal override bool Checked
        {
            get => this.IsChecked;
            set => this.IsChecked = value;
        }
    }
}
