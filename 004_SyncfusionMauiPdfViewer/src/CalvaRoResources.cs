using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the remote assembly Syncfusion.Maui.PdfViewer.resx.
    /// </summary>
    public class CalvaRoResources : LocalizationResourceAccessor
    {
    }
}
