namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// What the sticky note dialog reads from the annotation settings: the viewer, the text of its
    /// save button and the sticky note it edits; and the closing of that dialog.
    /// </summary>
    public partial class AnnotationSettings
    {
        /// <summary>
        /// Gets or sets the text of the sticky note dialog's save button; null shows "Save".
        /// </summary>
        internal string? SaveButtonLabel { get; set; }

        /// <summary>
        /// Gets or sets the sticky note whose text the sticky note dialog edits.
        /// </summary>
        internal StickyNoteAnnotation? StickyNoteAnnotation { get; set; }

        /// <summary>
        /// Gets or sets the sticky note dialog the viewer shows.
        /// </summary>
        internal StickyNoteDialog? StickyNoteInput { get; set; }

        /// <summary>
        /// Hides the sticky note dialog and clears it.
        /// </summary>
        internal void HideStickyNoteInput()
        {
            if (this.StickyNoteInput != null)
            {
                this.StickyNoteInput.IsVisible = false;
                this.StickyNoteInput.Reset();
            }
        }
    }
}
