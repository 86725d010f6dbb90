/*
 * Four desktop toolbar views for text markup annotations: highlight, strikeout, underline and
 * squiggly. Each does all its work in the constructor, after the base constructor has run, by
 * editing the viewer's shared toolbar.items list. It shows the items whose ItemDescriptor names
 * fill color, opacity, font color, the highlight, underline and strikethrough text tools, delete
 * or confirm, and it hides the close item. Items on neither list keep their current visibility.
 * Because every view writes to the same items, the view built last decides what is shown, and all
 * four use identical lists.
 */
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Highlight view; it has no members beyond the constructor, so its effect is entirely the
    /// visibility it leaves on the shared toolbar items.
    /// </summary>
    internal class HighlightAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public HighlightAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            // Matching uses exact, case-sensitive string equality, so a descriptor spelled any
            // other way is left untouched. Every item whose descriptor matches is set, including
            // duplicates. ToList takes a snapshot so that ForEach can run on it.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
         || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
         item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
             .ToList().ForEach(item => item.IsVisible = true);
            // Hiding runs after showing, so an item on both lists would end up hidden; here the
            // lists share no descriptor. ConfirmTool stays visible, unlike in the
            // SecondaryAnnotationToolbarView text markup views, which hide it.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Strikeout uses the same lists as the highlight view; changing one of the four without the
    /// others makes the markup modes show different tools.
    /// </summary>
    internal class StrikeOutAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public StrikeOutAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
         || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
         item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
             .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for underline annotations.
    /// </summary>
    internal class UnderlineAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        /// <summary>
        /// The underline view has the same lists as the highlight and strikeout views.
        /// </summary>
        public UnderlineAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
         || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
         item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
             .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for squiggly annotations.
    /// </summary>
    internal class SquigglyAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        /// <summary>
        /// The squiggly view has the same lists as the other three markup views; CopyTextTool and
        /// ColorReplaceTool are absent here, so they keep their earlier visibility.
        /// </summary>
        public SquigglyAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
         || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
         item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
             .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }
}
