using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class TextFormField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextFormField"/> class over a text field of
        /// the document: its text, default value, layout flags and font.
        /// </summary>
        internal TextFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
            PdfLoadedTextBoxField textBox = loadedField as PdfLoadedTextBoxField ?? new PdfLoadedTextBoxField(loadedField);
            this.LoadedField = textBox;
            this.textAlignment = textBox.TextAlignment;
            this.isMultiLine = textBox.Multiline;
            this.maxLength = textBox.MaxLength;
            this.isPassword = textBox.Password;
            this.fontSize = textBox.FontSize;
            this.isScrollable = textBox.Scrollable;
            this.DataChars = textBox.Comb ? textBox.MaxLength : 0;
            this.defaultValue = textBox.DefaultValue;
            this.Font = new FormFieldFont(textBox.FontName, this.fontSize > 0 ? this.fontSize : this.Font.Size);
            this.Text = textBox.Text;
            this.UpdateImportedValue();
        }

        /// <summary>
        /// The properties of a text field whose values move between the field and the document.
        /// </summary>
        internal enum ImportProperty
        {
            Text,
        }

        /// <summary>
        /// Gets or sets the text as it is kept for a password field: the value, or once masked one
        /// "\0" per character.
        /// </summary>
        internal string? PasswordText { get; set; }

        /// <summary>
        /// Gets the number of equal cells a comb field's box is split into, one character each;
        /// 0 for other fields.
        /// </summary>
        internal int DataChars { get; }

        /// <summary>
        /// Records <paramref name="value"/> as the imported value of <paramref name="property"/>;
        /// with <paramref name="isDefaultValue"/> it also becomes the value Reset returns to.
        /// </summary>
        private void UpdateImportedValues(ImportProperty property, string value, bool isDefaultValue)
        {
            if (property == ImportProperty.Text)
            {
                this.importValue = value;
                if (isDefaultValue)
                {
                    this.defaultValue = value;
                }
            }
        }

        /// <summary>
        /// Writes <paramref name="value"/> of <paramref name="property"/> to the document's field;
        /// with <paramref name="isDefaultValue"/> also as the field's default value.
        /// </summary>
        private void SetPropertyValues(ImportProperty property, string value, bool isDefaultValue)
        {
            if (this.LoadedField is PdfLoadedTextBoxField textBox && property == ImportProperty.Text)
            {
                if (textBox.Text != value)
                {
                    textBox.Text = value;
                }

                if (isDefaultValue)
                {
                    textBox.DefaultValue = value;
                }
            }
        }
    }
}
