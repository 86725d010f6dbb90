namespace Syncfusion.Maui.PdfViewer
{
    using System.Diagnostics;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Contains the settings for stamp annotation.
    /// </summary>
    public partial class StampAnnotationSettings : BaseAnnotationSettings
    {
        #region Fields

        /// <summary>
        /// Stamp settings derive from BaseAnnotationSettings rather than
        /// AnnotationAppearanceSettings, so they keep their own opacity and have no colour.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float opacity;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value to define the minimum size of the ink stamp annotation.
        /// </summary>
        public Size MinimumSize
        {
            set
            {
                if (minimumSize != value)
                {
                    minimumSize = value;
                    this.OnPropertyChanged("MinimumSize");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to set the opacity of the stamp annotation.
        /// </summary>
        public float Opacity
        {
            get => opacity;
            set
            {
                // This is an exact float comparison; NaN raises Opacity on every call.
                if (opacity != value)
                {
                    opacity = value;
                    this.OnPropertyChanged("Opacity");
                }
            }
        }
        #endregion
    }
}
