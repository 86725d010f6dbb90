namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Secondary annotation toolbar of the rectangle shape for desktop.
    /// </summary>
    internal partial class RectangleSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
    }
}
