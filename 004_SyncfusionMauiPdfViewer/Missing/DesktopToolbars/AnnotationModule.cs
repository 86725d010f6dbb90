using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The annotation tools of the desktop toolbar: the stamp and signature buttons, the font size
    /// popup, and the annotations the toolbar adds.
    /// </summary>
    internal class AnnotationModule
    {
        private readonly CalvaRo pdfViewer;

        internal AnnotationModule(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
            this.editAnnotation = new AnnotationEditHelper(pdfViewer);
        }

        /// <summary>The buttons of the annotation toolbar that open the stamp and signature dialogs.</summary>
        internal AnnotationToolbarButtons annotationToolbarView { get; } = new AnnotationToolbarButtons();

        internal AnnotationEditHelper editAnnotation { get; }

        /// <summary>The form fields, while a signature field waits for a signature; null otherwise.</summary>
        internal FormFieldsModule? formFieldsModule;

        /// <summary>True while the signature drawn is to be set as a form field's value.</summary>
        internal bool isSetValue;

        /// <summary>Gives the stamp and signature buttons the icon colour, dimming the one whose mode is on.</summary>
        internal void RefreshModule()
        {
            var iconColor = this.pdfViewer.AnnotationToolbarHelper.IconColor;
            this.annotationToolbarView.StampButton.TextColor = iconColor;
            this.annotationToolbarView.SignatureButton.TextColor = iconColor;
            this.annotationToolbarView.StampButton.Opacity = this.pdfViewer.AnnotationMode == AnnotationMode.Stamp ? 0.5 : 1;
            this.annotationToolbarView.SignatureButton.Opacity = this.pdfViewer.AnnotationMode == AnnotationMode.Signature ? 0.5 : 1;
        }

        /// <summary>Takes the annotation toolbar buttons out of the view that holds them.</summary>
        internal void DisposeAnnotationToolbar()
        {
            (this.annotationToolbarView.Parent as Layout)?.Remove(this.annotationToolbarView);
        }

        /// <summary>
        /// Gives the colour, e.g. "#FFE3504F", to what the palette shown picks, the fill or the
        /// stroke: of the annotations the tool draws from now on, and of the selected annotation.
        /// </summary>
        internal void ApplyColor(string color)
        {
            var annotationColor = Color.FromArgb(color);
            var settings = this.pdfViewer.AnnotationSettings;
            if (this.pdfViewer.ViewModel.IsFillColorToolbarVisible)
            {
                if (settings.AppearanceSettings is ShapeAnnotationSettings shape)
                {
                    shape.FillColor = annotationColor;
                }

                settings.FillColor = annotationColor;
            }
            else
            {
                settings.AppearanceSettings.Color = annotationColor;
                settings.StrokeColor = annotationColor;
            }
        }

        /// <summary>Adds the drawn strokes to the current page as an ink annotation.</summary>
        internal void AddImageAnnotation(List<PathF> signaturePaths)
        {
            this.pdfViewer.AddAnnotation(new InkAnnotation(ToInkPoints(signaturePaths), this.pdfViewer.PageNumber));
        }

        /// <summary>Adds the text to the current page as a free text annotation, sized by its font.</summary>
        internal void AddTextAnnotation(string text)
        {
            var fontSize = this.pdfViewer.PdfViewerRenderer.TextSize;
            var bounds = new RectF(0, 0, Math.Max(1, text.Length) * fontSize, fontSize * 2);
            this.pdfViewer.AddAnnotation(new FreeTextAnnotation(text, this.pdfViewer.PageNumber, bounds));
        }

        /// <summary>The points of each path as x, y pairs in one list.</summary>
        internal static List<List<float>> ToInkPoints(IEnumerable<PathF> paths)
            => paths.Select(path => path.Points.SelectMany(point => new[] { point.X, point.Y }).ToList()).ToList();
    }

    /// <summary>
    /// The stamp and signature buttons of the annotation toolbar.
    /// </summary>
    internal class AnnotationToolbarButtons : HorizontalStackLayout
    {
        internal AnnotationToolbarButtons()
        {
            this.Add(this.StampButton);
            this.Add(this.SignatureButton);
        }

        internal Button StampButton { get; } = new Button() { Text = PdfViewerResourceManager.GetString("StampText") };

        internal Button SignatureButton { get; } = new Button() { Text = PdfViewerResourceManager.GetString("SignatureText") };
    }

    /// <summary>
    /// Edits the free text: its font size popup.
    /// </summary>
    internal class AnnotationEditHelper
    {
        /// <summary>The font sizes the popup offers, in points.</summary>
        private static readonly int[] FontSizes = { 8, 10, 12, 14, 16, 18, 20, 24, 28, 32, 36, 48, 72 };

        private readonly CalvaRo pdfViewer;

        internal AnnotationEditHelper(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        /// <summary>Shows the font sizes as labels in the style; a tap sets the free text size and closes the popup.</summary>
        internal void ShowFontSizePopup(Style? style)
        {
            var popup = new VerticalStackLayout();
            foreach (var fontSize in FontSizes)
            {
                var label = new Label() { Text = fontSize.ToString(), Style = style };
                var tapGesture = new TapGestureRecognizer();
                tapGesture.Tapped += (sender, e) =>
                {
                    this.pdfViewer.PdfViewerRenderer.TextSize = fontSize;
                    this.pdfViewer.dialogService.HideAnnotationPropertiesView();
                };
                label.GestureRecognizers.Add(tapGesture);
                popup.Add(label);
            }

            this.pdfViewer.dialogService.ShowAnnotationPropertiesView(popup);
        }
    }

    /// <summary>
    /// The form field that waits for the signature drawn in the signature dialog.
    /// </summary>
    internal class FormFieldsModule
    {
        private readonly CalvaRo pdfViewer;

        internal FormFieldsModule(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        internal SignatureFormField? SignatureField { get; set; }

        /// <summary>Sets the strokes drawn as the signature of the waiting field, which then waits no more.</summary>
        internal void PerformActionForSignatureValue()
        {
            if (this.SignatureField != null && this.pdfViewer.signatureView.SignaturePaths.Count > 0)
            {
                this.SignatureField.SetSignature(new InkAnnotation(AnnotationModule.ToInkPoints(this.pdfViewer.signatureView.SignaturePaths), this.SignatureField.PageNumber));
            }

            this.SignatureField = null;
        }
    }
}
