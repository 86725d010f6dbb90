namespace Syncfusion.Maui.PdfViewer
{
    using System.Diagnostics;

    /// <summary>
    /// Contains the settings for the sticky note annotation.
    /// </summary>
    public class StickyNoteAnnotationSettings : AnnotationAppearanceSettings
    {
         #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StickyNoteIcon icon;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value to set the icon for the sticky note annotation.
        /// </summary>
        public StickyNoteIcon Icon
        {
            get => icon;
            set
            {
                if (icon != value)
                {
                    icon = value;
                    // The name comes from nameof, so renaming the property also renames the event.
                    this.OnPropertyChanged(nameof(Icon));
                }
            }
        }
        #endregion
    }
}
