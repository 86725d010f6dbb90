using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SecondaryAnnotationToolbarViewModel
    {
        /// <summary>Passes the selector's new background colour on as the fill colour.</summary>
        private void SecondaryAnnotationSelector_BackgroundColorChange(object? sender, EventArgs e)
        {
            this.FillColor = SecondaryAnnotationSelector.CurrentColor;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.FillColor)));
        }
    }
}
