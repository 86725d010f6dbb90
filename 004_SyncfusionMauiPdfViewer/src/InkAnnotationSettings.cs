namespace Syncfusion.Maui.PdfViewer
{
    using System.Diagnostics;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Contains the settings for ink annotation.
    /// </summary>
    public partial class InkAnnotationSettings : AnnotationAppearanceSettings
    {
        #region Fields

        private float borderWidth;

        /// <summary>
        /// Represents the current mode of the application based on whether the stylus mode is 
        /// active and stylus touch is enabled.
        /// </summary>
        private bool isStylusModeWithStylusTouch;

        /// <summary>
        /// Represents a value that defines whether ink aggregation is enabled for Ink annotations.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool aggregateInkStrokes;

        /// <summary>
        /// Represents the current touch screen input mode for the application.
        /// </summary>
        private TouchScreenInputMode touchMode;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the value to define the minimum size of the Ink annotation
        /// </summary>
        public Size MinimumSize
        {
            set
            {
                // Size is a value type, so this compares width and height: an equal size raises
                // nothing.
                if (minimumSize != value)
                {
                    minimumSize = value;
                    this.OnPropertyChanged("MinimumSize");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to define the border width of the ink annotation
        /// </summary>
        public float BorderWidth
        {
            get => borderWidth;
            set
            {
                if (borderWidth != value)
                {
                    borderWidth = value;
                    this.OnPropertyChanged("BorderWidth");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value to enable ink stroke aggregation for ink annotations.
        /// </summary>
        public bool AggregateInkStrokes
        {
            get => aggregateInkStrokes;
            set
            {
                // No event is raised here. The value is read when the ink view is sized.
                if (aggregateInkStrokes != value)
                {
                    aggregateInkStrokes = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to set the touch mode for the ink annotation.
        /// </summary>
        public TouchScreenInputMode TouchScreenInputMode
        {
            set
            {
                if (touchMode != value)
                {
                    touchMode = value;
                    // The event name "TouchMode" differs from the property name
                    // TouchScreenInputMode, so listeners must match "TouchMode".
                    this.OnPropertyChanged("TouchMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the application mode is set to stylus or 
        /// touch-based Ink mode.
        /// </summary>
        internal bool IsStylusModeWithStylusTouch
        {
            set
            {
                if (isStylusModeWithStylusTouch != value)
                {
                    isStylusModeWithStylusTouch = value;
                    // This value is internal only, and it still reports its change under its own
                    // name.
                    this.OnPropertyChanged("IsStylusModeWithStylusTouch");
                }
            }
        }
        #endregion
    }
}
