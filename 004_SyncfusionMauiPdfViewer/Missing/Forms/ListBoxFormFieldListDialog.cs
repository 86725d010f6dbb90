using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ListBoxFormFieldListDialog
    {
        /// <summary>
        /// Returns true when the app shows its dark theme.
        /// </summary>
        private bool CheckTheme()
        {
            return Application.Current?.RequestedTheme == AppTheme.Dark;
        }
    }
}
