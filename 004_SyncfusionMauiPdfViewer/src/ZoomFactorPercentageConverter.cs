using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Value converter for the zoom factor percentage.
    /// </summary>
    internal partial class ZoomFactorPercentageConverter : IValueConverter
    {
    }
}
