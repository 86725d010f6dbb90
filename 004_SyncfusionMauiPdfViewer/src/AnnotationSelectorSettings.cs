namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core.Annotations;

    /// <summary>
    /// Contains the settings for annotation selectors.
    /// </summary>
    public partial class AnnotationSelectorSettings
    {
        #region Properties

        /// <summary>
        /// Gets or sets the color of the annotation selector and border.
        /// </summary>
        public Color? Color
        {
            set
            {
                // One colour drives both the selection border and the context rectangle fill.
                // Nothing is compared, no event is raised, and null is forwarded as it is.
                Style.SelectionBorderColor = value;
                Style.ContextRectangleFillColor = value;
            }
        }

        /// <summary>
        /// Gets and sets the color of the locked annotation selector.
        /// </summary>
        public Color? LockedColor
        {
            set
            {
                // Only the border of a locked selection uses this colour.
                Style.LockedSelectionBorderColor = value;
            }
        }
        #endregion
    }
}
