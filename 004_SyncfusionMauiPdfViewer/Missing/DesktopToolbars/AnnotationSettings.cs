using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class AnnotationSettings
    {
        private Color? paletteFillColor;

        private Color? paletteStrokeColor;

        /// <summary>The fill colour the colour palette picked for new annotations, and for the selected one.</summary>
        internal Color? FillColor
        {
            get => this.paletteFillColor;
            set
            {
                this.paletteFillColor = value;
                this.PdfViewer?.EditSelectedAnnotation(nameof(this.FillColor));
            }
        }

        /// <summary>The stroke colour the colour palette picked for new annotations, and for the selected one.</summary>
        internal Color? StrokeColor
        {
            get => this.paletteStrokeColor;
            set
            {
                this.paletteStrokeColor = value;
                this.PdfViewer?.EditSelectedAnnotation(nameof(this.StrokeColor));
            }
        }
    }
}
