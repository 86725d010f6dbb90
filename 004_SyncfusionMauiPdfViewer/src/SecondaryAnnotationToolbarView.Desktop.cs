/*
 * Secondary annotation toolbar views, one for each annotation kind, all derived from
 * SecondaryAnnotationToolbarView. Each does its only work in the constructor, after the base
 * constructor has run. It walks the viewer's shared toolbar.items, sets IsVisible true on items
 * whose ItemDescriptor is in one list and false on those in another. Items on neither list keep
 * their visibility. Since all views write to the same items, the one constructed last decides what
 * is shown. The lists differ by kind: shapes and ink share one list, while free text, sticky note,
 * text markup, stamp and eraser each add or leave out tools.
 */
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Specifies the view for the standard business square secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class RectangleSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The shape list covers fill color, stroke color, thickness, opacity and font color, the
        /// copy text, color replace, highlight, underline and strikethrough tools, and confirm.
        /// DeleteTool is not named, so its visibility is left as it was; the desktop shape views do
        /// show it.
        /// </summary>
        public RectangleSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            // Where tests every item against the descriptors by exact string equality, and ToList
            // takes a snapshot before ForEach sets the items. A descriptor that matches no item
            // changes nothing, and duplicate descriptors are all set.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
                || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
                || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            // Hiding runs after showing, so an item on both lists would end up hidden; here the
            // lists share no descriptor, and confirm stays visible while close is hidden.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }


    /// <summary>
    /// Specifies the view for the standard business Circle secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class CircleSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// Circle uses exactly the rectangle's show list; line, arrow, polygon, polyline and ink
        /// below do too, so a tool added to one shape should be added to all of them to keep the
        /// modes alike.
        /// </summary>
        public CircleSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Line secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class LineSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The line view has the same lists as the rectangle view, including the fill color item.
        /// </summary>
        public LineSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Arrow secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class ArrowSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The arrow view has the same lists as the line view; nothing here depends on the arrow's
        /// line ending style.
        /// </summary>
        public ArrowSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Polygon secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class PolygonSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The polygon view has the same lists as the rectangle view.
        /// </summary>
        public PolygonSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Polyline secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class PolylineSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The polyline view has the same lists as the rectangle view.
        /// </summary>
        public PolylineSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Ink secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class InkSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// Ink shows StrokeColorTool and ThicknessTool here, whereas the desktop ink view does not
        /// list them and so leaves them as they were.
        /// </summary>
        public InkSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Eraser secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class EraserSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The eraser view shows only EraserModeTool and hides the text tools and close. Color,
        /// thickness, opacity and confirm items are not named, so they keep whatever visibility an
        /// earlier view left them.
        /// </summary>
        public EraserSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            // This matches items by the descriptor "SetAutomationId" and sets only their
            // AutomationId to "EraserEraseButton"; it does not change their visibility.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "SetAutomationId")
               .ToList().ForEach(item => item.AutomationId = "EraserEraseButton");
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "EraserModeTool")
                .ToList().ForEach(item => item.IsVisible = true);
            // CloseTool is hidden together with the five text tools in a single pass.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business FreeText secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class FreeTextSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// Free text adds FontStyleTool, FontSizeTool and TextAlignmentTool to the shape list. No
        /// view in this file hides them again, so building the free text view and then the stamp
        /// view, for example, leaves FontSizeTool visible, because the stamp view neither shows nor
        /// hides it.
        /// </summary>
        public FreeTextSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "ThicknessTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "FontStyleTool" || item.ItemDescriptor == "FontSizeTool"
            || item.ItemDescriptor == "TextAlignmentTool" || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool"
            || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business StickyNote secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class StickyNoteSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The sticky note view adds IconTool and leaves out ThicknessTool, so thickness keeps its
        /// earlier visibility; stroke color is still shown, unlike the desktop sticky note view.
        /// </summary>
        public StickyNoteSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool" || item.ItemDescriptor == "StrokeColorTool" || item.ItemDescriptor == "FontColorTool"
            || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool"
            || item.ItemDescriptor == "UnderlineTextTool" || item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool" || item.ItemDescriptor == "IconTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Highlight secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class HighlightAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The text markup views show fill color, opacity, font color, and the copy text, color
        /// replace and three markup tools. They leave stroke color and thickness untouched.
        /// </summary>
        public HighlightAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
                || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
                item.ItemDescriptor == "StrikethroughTextTool")
                .ToList().ForEach(item => item.IsVisible = true);
            // Unlike the shape views, this view hides both ConfirmTool and CloseTool. A confirm
            // item shown by a shape view built earlier is therefore turned off when this view is
            // built.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "ConfirmTool" || item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Strikeout secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class StrikeOutAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The strikeout view has the same lists as the highlight view, including the hidden
        /// confirm item.
        /// </summary>
        public StrikeOutAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
                || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
                item.ItemDescriptor == "StrikethroughTextTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "ConfirmTool" || item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Underline secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class UnderlineAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The underline view has the same lists as the highlight view.
        /// </summary>
        public UnderlineAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
                || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
                item.ItemDescriptor == "StrikethroughTextTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "ConfirmTool" || item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Squiggly secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class SquigglyAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The squiggly view has the same lists as the highlight view.
        /// </summary>
        public SquigglyAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
                || item.ItemDescriptor == "OpacityTool" || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "FontColorTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
                item.ItemDescriptor == "StrikethroughTextTool")
                .ToList().ForEach(item => item.IsVisible = true);
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "ConfirmTool" || item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }

    /// <summary>
    /// Specifies the view for the standard business Stamp secondary annotation toolbar of CalvaRo.
    /// </summary>
    internal class StampSecondaryAnnotationToolbarView : SecondaryAnnotationToolbarView
    {
        #region constructor

        /// <summary>
        /// The stamp view shows fill color, the copy text, color replace and markup tools, and
        /// confirm. OpacityTool, FontColorTool, StrokeColorTool and ThicknessTool are not named, so
        /// each keeps the visibility an earlier view gave it.
        /// </summary>
        public StampSecondaryAnnotationToolbarView(CalvaRo pdfViewer)
            : base(pdfViewer)
        {
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "FillColorTool"
                || item.ItemDescriptor == "CopyTextTool" || item.ItemDescriptor == "ColorReplaceTool" || item.ItemDescriptor == "HighlightTextTool" || item.ItemDescriptor == "UnderlineTextTool" ||
                item.ItemDescriptor == "StrikethroughTextTool" || item.ItemDescriptor == "ConfirmTool")
                .ToList().ForEach(item => item.IsVisible = true);
            // Only close is hidden, so for stamps the confirm item shown above stays visible.
            pdfViewer.toolbar.items.Where(item => item.ItemDescriptor == "CloseTool")
                .ToList().ForEach(item => item.IsVisible = false);
        }
        #endregion
    }
}
