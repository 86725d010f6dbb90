namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The annotation whose text the entry edits, and the hand-over of that text and of the
    /// entry's style to the platform.
    /// </summary>
    internal partial class CustomizedEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomizedEntry"/> class that edits the
        /// text of a free text annotation.
        /// </summary>
        internal CustomizedEntry(FreeTextAnnotation freeTextAnnotation) : this()
        {
            this.Annotation = freeTextAnnotation;
        }

        /// <summary>
        /// Gets or sets the annotation whose text the entry edits.
        /// </summary>
        internal Annotation? Annotation { get; set; }

        /// <summary>
        /// Starts editing: the entry takes the free text annotation's text and font size.
        /// </summary>
        internal void InitiateEditor()
        {
            if (this.Annotation is FreeTextAnnotation freeText)
            {
                this.Text = freeText.Text;
                if (freeText.FontSize > 0)
                {
                    this.FontSize = freeText.FontSize;
                }
            }
        }

        /// <summary>
        /// Hands the named property of the entry (such as "PlaceholderColor" or "Keyboard") to
        /// the platform view again.
        /// </summary>
        internal void UpdateTextEditorStyle(string propertyName)
        {
            this.Handler?.UpdateValue(propertyName);
        }

        /// <summary>
        /// Asks for the keyboard focus; true when the entry has it.
        /// </summary>
        internal bool TryFocus() => this.Focus();
    }
}
