using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>The toolbar of the annotation tools, under the toolbar while it shows.</summary>
        internal AnnotationsToolbarViewDesktop AnnotationToolbar { get; private set; } = null!;

        /// <summary>The toolbar of the annotation kind picked or selected, under the annotation toolbar; null while none shows.</summary>
        private AnnotationsToolbarViewDesktop? annotationKindToolbar;

        private readonly ContentView annotationKindToolbarHost = new ContentView();

        /// <summary>Makes the annotation toolbar with its tools: text markup, shapes, ink and its eraser, free text, sticky note and stamp.</summary>
        private void InitializeAnnotationToolbar()
        {
            this.annotationModule = new AnnotationModule(this);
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
                ["Delete"] = "DeleteIcon",
            }, true, false);
            this.AnnotationToolbar.WireItems();
            ((View)this.AnnotationToolbar).IsVisible = false;
            this.pdfViewerView.SetAnnotationToolbar(new VerticalStackLayout { this.AnnotationToolbar, this.annotationKindToolbarHost });
        }

        /// <summary>Shows or hides the annotation toolbar; hiding it ends the annotation mode.</summary>
        internal void ShowAnnotationToolbar(bool isVisible)
        {
            ((View)this.AnnotationToolbar).IsVisible = isVisible;
            if (!isVisible)
            {
                this.AnnotationMode = AnnotationMode.None;
                this.AnnotationToolbarHelper.AnnotationType = AnnotationType.None;
                this.ShowAnnotationKindToolbar(AnnotationType.None);
            }
        }

        /// <summary>
        /// Shows the toolbar of the annotation kind, in place of the one shown: its tools (colour
        /// palettes, thickness and opacity sliders, delete) are made anew, and the kind's toolbar
        /// shows those it lists. A kind with no toolbar shows none.
        /// </summary>
        internal void ShowAnnotationKindToolbar(AnnotationType annotationType)
        {
            this.annotationKindToolbar?.DisposeItem();
            this.toolbar.items.Clear();
            foreach (var (descriptor, tap) in new (string, Action)[]
            {
                ("StrokeColorTool", () => this.ShowPalatte("StrokeColor")),
                ("FillColorTool", () => this.ShowPalatte("BackgroundColor")),
                ("ThicknessTool", () => this.ShowSlider("SBorderWidth")),
                ("OpacityTool", () => this.ShowSlider("SOpacity")),
                ("DeleteTool", () => this.annotationKindToolbar?.Tap("Delete")),
            })
            {
                var button = new Button { Text = descriptor, AutomationId = descriptor, IsVisible = false };
                button.Clicked += (sender, e) => tap();
                this.toolbar.items.Add(new DesktopToolbarItem(descriptor, button));
            }

            this.annotationKindToolbar = annotationType switch
            {
                AnnotationType.Square => new RectangleSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Circle => new CircleSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Line => new LineSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Arrow => new ArrowSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Polygon or AnnotationType.Cloud => new PolygonSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Polyline => new PolylineSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Ink => new InkSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Erase => new EraserSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.FreeText => new FreeTextSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.StickyNote => new StickyNoteSecondaryAnnotationToolbarViewDesktop(this),
                AnnotationType.Highlight => new HighlightAnnotationToolbarViewDesktop(this),
                AnnotationType.Underline => new UnderlineAnnotationToolbarViewDesktop(this),
                AnnotationType.StrikeOut => new StrikeOutAnnotationToolbarViewDesktop(this),
                AnnotationType.Squiggly => new SquigglyAnnotationToolbarViewDesktop(this),
                _ => null,
            };
            this.toolbar.items.ForEach(item => this.annotationKindToolbar?.Add(item.View));
            this.annotationKindToolbarHost.Content = this.annotationKindToolbar;
        }

        /// <summary>The tool of the desktop toolbars that draws annotations of the kind; None for a kind no tool draws.</summary>
        private static AnnotationType GetAnnotationType(Annotation annotation) => annotation switch
        {
            SquareAnnotation => AnnotationType.Square,
            CircleAnnotation => AnnotationType.Circle,
            LineAnnotation line => line.LineEndingStyle == LineEndingStyle.None ? AnnotationType.Line : AnnotationType.Arrow,
            PolygonAnnotation => AnnotationType.Polygon,
            PolylineAnnotation => AnnotationType.Polyline,
            InkAnnotation => AnnotationType.Ink,
            FreeTextAnnotation => AnnotationType.FreeText,
            StickyNoteAnnotation => AnnotationType.StickyNote,
            HighlightAnnotation => AnnotationType.Highlight,
            UnderlineAnnotation => AnnotationType.Underline,
            StrikeOutAnnotation => AnnotationType.StrikeOut,
            SquigglyAnnotation => AnnotationType.Squiggly,
            _ => AnnotationType.None,
        };
    }
}
