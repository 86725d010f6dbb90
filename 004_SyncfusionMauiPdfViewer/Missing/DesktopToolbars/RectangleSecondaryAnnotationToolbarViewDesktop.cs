namespace Syncfusion.Maui.PdfViewer
{
    internal partial class RectangleSecondaryAnnotationToolbarViewDesktop
    {
        /// <summary>
        /// Only the visibility of the toolbar's existing items changes here. No item is added or
        /// removed.
        /// </summary>
        internal RectangleSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            // The tools of the other desktop shapes' toolbars.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor is "FillColorTool" or "StrokeColorTool" or "ThicknessTool" or "OpacityTool" or "FontColorTool"
                or "CopyTextTool" or "ColorReplaceTool" or "HighlightTextTool" or "UnderlineTextTool" or "StrikethroughTextTool" or "DeleteTool" or "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            // Every item whose descriptor is CloseTool is hidden, however many there are.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool").ToList().ForEach(item => item.IsVisible = false);
        }
    }
}
