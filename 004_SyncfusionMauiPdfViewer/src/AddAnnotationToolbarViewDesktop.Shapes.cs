#if WINDOWS
using Windows.UI;
#endif

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the desktop secondary toolbar view for circle annotations.
    /// </summary>
    internal class CircleSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public CircleSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
            || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for line annotations.
    /// </summary>
    internal class LineSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public LineSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
            || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for arrow annotations.
    /// </summary>
    internal class ArrowSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public ArrowSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
            || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for polygon annotations.
    /// </summary>
    internal class PolygonSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public PolygonSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
            || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for polyline annotations.
    /// </summary>
    internal class PolylineSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public PolylineSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
            || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for ink annotations.
    /// </summary>
    internal class InkSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public InkSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
           || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
           || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
               .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Represents the desktop secondary toolbar view for the ink eraser.
    /// </summary>
    internal class EraserSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public EraserSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "SetAutomationId")
                .ToList().ForEach(item => item.AutomationId = "EraserEraseButton");
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "EraserModeTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }
    /// <summary>
    /// Represents the desktop secondary toolbar view for free text annotations.
    /// </summary>
    internal class FreeTextSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {
        #region constructor

        public FreeTextSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
            || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion

    }
    /// <summary>
    /// Represents a drop-down secondary toolbar view for sticky note annotation layout in the pdfviewer.
    /// </summary>
    internal class StickyNoteSecondaryAnnotationToolbarViewDesktop : AnnotationsToolbarViewDesktop
    {

        #region constructor

        public StickyNoteSecondaryAnnotationToolbarViewDesktop(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
           || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
           || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "DeleteTool" || item.ItemDescriptor == "ConfirmTool"
            || item.ItemDescriptor == "IconTool")
               .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }
}
