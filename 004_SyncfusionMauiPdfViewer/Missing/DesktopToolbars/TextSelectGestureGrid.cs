using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The grid over the pages whose touches select text; the views in <see cref="TouchListener"/> take them.
    /// </summary>
    internal class TextSelectGestureGrid : Grid
    {
        internal List<View> TouchListener { get; } = new List<View>();
    }
}
