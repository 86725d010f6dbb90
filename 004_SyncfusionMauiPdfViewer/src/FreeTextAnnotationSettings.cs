namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Graphics;
    
    /// <summary>
    /// Contains the settings for the free text annotation.
    /// </summary>
    public partial class FreeTextAnnotationSettings : AnnotationAppearanceSettings
    {
        #region Fields
        private double fontSize;

        private float borderThickness;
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
                // A null fill colour is ignored, unlike BorderColor below.
                if (value != null && fillColor != value)
                {
                    fillColor = value;
                    this.OnPropertyChanged("FillColor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the font size for the free text annotation.
        /// </summary>
        public double FontSize
        {
            get => fontSize;
            set
            {
                if (fontSize != value)
                {
                    fontSize = value;
                    this.OnPropertyChanged("FontSize");
                }
            }
        }

        /// <summary>
        /// Gets or sets the border stroke color for the free text annotation.
        /// </summary>
        public Color? BorderColor
        {
            get => borderColor;
            set
            {
                // Unlike FillColor, a null border colour is accepted and reported.
                if (borderColor != value)
                {
                    borderColor = value;
                    this.OnPropertyChanged("BorderColor");
                }
            }
        }

        /// <summary>
        /// Gets or sets the border width for the free text annotation.
        /// </summary>
        public float BorderWidth
        {
            get => borderThickness;
            set
            {
                // The value is stored in borderThickness but reported as "BorderWidth", which is
                // the name listeners should match.
                if (borderThickness != value)
                {
                    borderThickness = value;
                    this.OnPropertyChanged("BorderWidth");
                }
            }
        }
        #endregion
    }
}
