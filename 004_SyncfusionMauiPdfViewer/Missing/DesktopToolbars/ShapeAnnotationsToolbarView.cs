using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ShapeAnnotationsToolbarView
    {
        /// <summary>The tap that restarts the viewer's tooltip timer.</summary>
        internal TapGestureRecognizer? TappedGesture { get; set; }
    }
}
