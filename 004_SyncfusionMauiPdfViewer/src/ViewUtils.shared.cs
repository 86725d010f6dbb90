/*
 * Multiplies a view's requested size by the zoom factor and sets its scale to the inverse, so its
 * on-screen size stays the same.
 */
using Microsoft.Maui.Controls;
namespace Syncfusion.Maui.PdfViewer
{
    internal class ViewUtils
    {
        internal static void PreserveQualityOnZoom(View view, double zoomFactor)
        {
            view.WidthRequest = view.WidthRequest * zoomFactor;
            view.HeightRequest = view.HeightRequest * zoomFactor;
            view.Scale = 1.0 / zoomFactor;
        }
    }
}
