using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The state of the desktop annotation toolbar: the tool picked and the colour of its icons.
    /// </summary>
    internal class AnnotationToolbarHelper
    {
        internal AnnotationType AnnotationType { get; set; }

        internal Color IconColor { get; set; } = Color.FromArgb("#49454F");
    }

    /// <summary>
    /// The fill and stroke colours picked last in the colour palette.
    /// </summary>
    internal class ColorPaletteSettings
    {
        internal Color? FillColor { get; set; }

        internal Color? StrokeColor { get; set; }
    }
}
