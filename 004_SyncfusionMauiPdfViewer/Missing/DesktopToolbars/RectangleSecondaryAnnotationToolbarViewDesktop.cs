namespace Syncfusion.Maui.PdfViewer
{
    internal partial class RectangleSecondaryAnnotationToolbarViewDesktop
    {
        internal RectangleSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
        }
    }
}
