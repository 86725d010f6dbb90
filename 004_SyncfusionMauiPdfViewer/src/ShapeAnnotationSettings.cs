namespace Syncfusion.Maui.PdfViewer
{
    using System.Diagnostics;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Contains the settings for shape annotation.
    /// </summary>
    public partial class ShapeAnnotationSettings : AnnotationAppearanceSettings
    {
         #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float borderWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BorderStyle borderStyle;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value to set the fill color of the annotation.
        /// </summary>
        public Color? FillColor
        {
            get => fillColor;
            set
            {
                // A null fill colour is ignored, so the previous fill stays.
                if (value != null && fillColor != value)
                {
                    fillColor = value;
                    this.OnPropertyChanged("FillColor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to define the minimum size of the shape.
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
        /// Gets or sets the value to define the border width of the annotation.
        /// </summary>
        public float BorderWidth
        {
            get => borderWidth;
            set
            {
                // This is an exact float comparison, so 1 and 1.0001 count as different widths.
                if (borderWidth != value)
                {
                    borderWidth = value;
                    this.OnPropertyChanged("BorderWidth");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to define the border style of the annotation.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get => borderStyle;
            set
            {
                // Enum values compare by value, so setting the current style again raises nothing.
                if (borderStyle != value)
                {
                    borderStyle = value;
                    this.OnPropertyChanged("BorderStyle");
                }
            }
        }
        #endregion
    }
}
