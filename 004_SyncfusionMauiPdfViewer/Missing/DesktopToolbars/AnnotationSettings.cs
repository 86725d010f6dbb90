using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class AnnotationSettings
    {
        /// <summary>The fill colour the colour palette picked for new annotations.</summary>
        internal Color? FillColor { get; set; }

        /// <summary>The stroke colour the colour palette picked for new annotations.</summary>
        internal Color? StrokeColor { get; set; }
    }
}
