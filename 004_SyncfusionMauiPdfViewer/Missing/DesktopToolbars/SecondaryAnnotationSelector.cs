using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The annotation the secondary toolbar edits, and the values its tools set.
    /// </summary>
    internal partial class SecondaryAnnotationSelector
    {
        private static Color currentColor = Colors.Transparent;

        /// <summary>Raised when the background colour of the edited annotation changes.</summary>
        internal static event EventHandler? BackgroundColorChange;

        /// <summary>The background colour of the edited annotation.</summary>
        internal static Color CurrentColor
        {
            get => currentColor;
            set
            {
                if (currentColor != value)
                {
                    currentColor = value;
                    BackgroundColorChange?.Invoke(null, EventArgs.Empty);
                }
            }
        }

        internal AnnotationType CurrentAnnotationType { get; set; }

        private float currentStrokeThickness = 1;

        private float currentOpacity = 1;

        /// <summary>Raised with "Thickness" or "Opacity" when a tool sets that value.</summary>
        internal event EventHandler<string>? ValueChanged;

        internal float CurrentStrokeThickness
        {
            get => this.currentStrokeThickness;
            set
            {
                this.currentStrokeThickness = value;
                this.ValueChanged?.Invoke(this, "Thickness");
            }
        }

        /// <summary>The opacity, from 0 to 1.</summary>
        internal float CurrentOpacity
        {
            get => this.currentOpacity;
            set
            {
                this.currentOpacity = value;
                this.ValueChanged?.Invoke(this, "Opacity");
            }
        }

        internal Color CurrentStrokeColor { get; set; } = Colors.Black;

        /// <summary>The fill is the background colour.</summary>
        internal Color CurrentFillColor
        {
            get => CurrentColor;
            set => CurrentColor = value;
        }
    }

    /// <summary>
    /// The annotation tool picked, and the colours of the text markups.
    /// </summary>
    internal class AnnotationSelector
    {
        private readonly CalvaRo pdfViewer;

        internal AnnotationSelector(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        internal bool IsEraserSelected => this.pdfViewer.AnnotationMode == AnnotationMode.InkEraser;

        /// <summary>The opacity of highlights, from 0 to 1.</summary>
        internal float HighlightOpacity { get; set; } = 1;

        internal Color HighlightBorderColor { get; set; } = Colors.Black;

        internal Color CurrentHighlightColor { get; set; } = Colors.Yellow;

        internal Color CurrentUnderlineColor { get; set; } = Colors.Green;
    }

    /// <summary>
    /// The size of the free text drawn.
    /// </summary>
    internal class PdfViewerRenderer
    {
        private readonly CalvaRo pdfViewer;

        private float textSize = 12;

        internal PdfViewerRenderer(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        /// <summary>The font size of the free text, in points; setting it sets the free text settings.</summary>
        internal float TextSize
        {
            get => this.textSize;
            set
            {
                this.textSize = value;
                if (this.pdfViewer.FreeText != null)
                {
                    this.pdfViewer.FreeText.FontSize = value;
                }
            }
        }

        /// <summary>The size as shown, e.g. "10.5pt".</summary>
        internal string TextSizeString { get; set; } = string.Empty;
    }

    /// <summary>
    /// What the ink tool draws with.
    /// </summary>
    internal enum InkToolMode
    {
        Ink,
        Eraser
    }

    /// <summary>
    /// The ink tool: it erases while the viewer is in ink eraser mode.
    /// </summary>
    internal class InkTool
    {
        private readonly CalvaRo pdfViewer;

        internal InkTool(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        internal InkToolMode ToolMode => this.pdfViewer.AnnotationMode == AnnotationMode.InkEraser ? InkToolMode.Eraser : InkToolMode.Ink;
    }
}
