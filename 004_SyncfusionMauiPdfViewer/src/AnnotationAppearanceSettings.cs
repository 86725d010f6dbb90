namespace Syncfusion.Maui.PdfViewer
{
    using System.ComponentModel;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Initializes the appearance settings such as color and opacity.
    /// </summary>
    public partial class AnnotationAppearanceSettings : BaseAnnotationSettings, INotifyPropertyChanged
    {
        #region Field
        private float opacity;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the value to set the color of the annotation.
        /// </summary>
        public Color? Color
        {
            get => color;
            set
            {
                // A null colour is ignored, so the settings keep their previous colour and can
                // never be cleared through this setter.
                if (value != null && color != value)
                {
                    color = value;
                    this.OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value to set the opacity of the annotation.
        /// </summary>
        public float Opacity
        {
            get => opacity;
            set
            {
                // This is an exact float comparison, and NaN never equals itself, so assigning NaN
                // raises Opacity on every call.
                if (opacity != value)
                {
                    opacity = value;
                    this.OnPropertyChanged("Opacity");
                }
            }
        }
        #endregion

        #region Event
        public event PropertyChangedEventHandler? PropertyChanged;
        #endregion

        /// <summary>
        /// The event carries only the property name, with no old or new values.
        /// </summary>
        internal void OnPropertyChanged(string? propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
