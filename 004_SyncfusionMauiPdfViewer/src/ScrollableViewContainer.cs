/*
 * Declares an internal SfView subclass that adds nothing beyond a parameterless constructor.
 */
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.PdfViewer
{
    internal class ScrollableViewContainer : SfView
    {
        public ScrollableViewContainer()
        {
        }
    }
}
