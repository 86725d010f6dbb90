namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ComboBoxFormFieldListDialog
    {
        /// <summary>
        /// The corner radius the OK and Cancel buttons start with, as the viewer's other dialog buttons.
        /// </summary>
        private const double DefaultCornerRadius = 8.0;

        /// <summary>
        /// Tells listeners that the dialog's look changed: raises PropertyChanged with an empty
        /// name, which stands for every property.
        /// </summary>
        private void RaisePropertyChanged()
        {
            this.OnPropertyChanged(string.Empty);
        }
    }
}
