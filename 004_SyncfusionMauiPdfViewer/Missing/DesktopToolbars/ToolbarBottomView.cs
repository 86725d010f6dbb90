using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The view at the bottom of the viewer.
    /// </summary>
    internal class ToolbarBottomView : ContentView
    {
        /// <summary>The horizontal centre of the view.</summary>
        internal double XCenter => this.X + this.Width / 2;
    }
}
