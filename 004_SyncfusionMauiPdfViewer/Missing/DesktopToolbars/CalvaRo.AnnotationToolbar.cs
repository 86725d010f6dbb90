using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>The toolbar of the annotation tools, under the toolbar while it shows.</summary>
        internal AnnotationsToolbarViewDesktop AnnotationToolbar { get; private set; } = null!;

        /// <summary>Makes the annotation toolbar with its tools: text markup, shapes, ink and its eraser, free text, sticky note and stamp.</summary>
        private void InitializeAnnotationToolbar()
        {
            this.AnnotationToolbar = new AnnotationsToolbarViewDesktop(this);
            this.AnnotationToolbar.AddItems(new Dictionary<string, string>
            {
                ["Highlight"] = "HighlightIcon",
                ["Underline"] = "UnderlineIcon",
                ["Strikethrough"] = "StrikethroughIcon",
                ["Squiggly"] = "SquigglyIcon",
                ["Rectangle"] = "SquareIcon",
                ["Oval"] = "CircleIcon",
                ["Line"] = "LineIcon",
                ["Arrow"] = "ArrowIcon",
                ["Polyline"] = "PolylineIcon",
                ["Polygon"] = "PolygonIcon",
                ["Ink"] = "InkIcon",
                ["Ink Eraser"] = "InkEraserIcon",
                ["Free Text Annotation"] = "FreeTextIcon",
                ["Stickynote"] = "StickyNoteIcon",
                ["Stamp"] = "StampIcon",
            }, true, false);
            this.AnnotationToolbar.WireItems();
            ((View)this.AnnotationToolbar).IsVisible = false;
            this.pdfViewerView.SetAnnotationToolbar(this.AnnotationToolbar);
        }

        /// <summary>Shows or hides the annotation toolbar; hiding it ends the annotation mode.</summary>
        internal void ShowAnnotationToolbar(bool isVisible)
        {
            ((View)this.AnnotationToolbar).IsVisible = isVisible;
            if (!isVisible)
            {
                this.AnnotationMode = AnnotationMode.None;
            }
        }
    }
}
