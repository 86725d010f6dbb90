using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The values of the password dialog theme that the dialog reads.
    /// </summary>
    internal partial class PasswordDialogThemeSettings
    {
        Color? okButtonTextColor;

        Color? okButtonBackgroundColor;
    }
}
