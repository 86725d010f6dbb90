using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{ 
    /// <summary>
    /// Represents an object that is used to set the settings of ink eraser.
    /// </summary>
    public class InkEraserSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Stores the thickness of the ink eraser.
        /// </summary>
        private float thickness = 20;

        /// <summary>
        /// Property changed call.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
		/// Gets or sets a value indicating thickness for ink eraser.
		/// </summary>
		public float Thickness
        {
            // It starts at 20 and raises Thickness only when the value
            // actually changes.
            get => this.thickness;
            set
            {
                if (this.thickness != value)
                {
                    this.thickness = value;
                    this.OnPropertyChanged("Thickness");
                }
            }
        }

        /// <summary>
        /// Invokes the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        internal void OnPropertyChanged(string propertyName)
        {
            // No event is raised when there are no subscribers.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
