using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer.Helper;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// A toolbar item that shows an icon of the viewer's icon font and keeps its state in step with
    /// the viewer.
    /// </summary>
    internal abstract class IconToolbarItem : ToolbarItem
    {
        protected IconToolbarItem(CalvaRo pdfViewer, string iconName, string name)
            : base(new ToolbarButtonIcon(CommonMethods.GetPdfViewerIcon(iconName)), name)
        {
            this.PdfViewer = pdfViewer;
            this.IsVisible = true;
            this.AsStripItem();
        }

        protected CalvaRo PdfViewer { get; }

        /// <summary>Runs the update now and whenever the viewer's property changes.</summary>
        protected void Follow(BindableProperty property, Action update)
        {
            update();
            this.PdfViewer.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == property.PropertyName)
                {
                    update();
                }
            };
        }
    }

    /// <summary>Shows the zoom in percent, with a drop-down arrow.</summary>
    internal class ZoomToolbarItem : ToolbarItem
    {
        internal ZoomToolbarItem(CalvaRo pdfViewer)
            : base(new ToolbarIconWithDropdownforZoomPercentage(pdfViewer.ZoomPercentage + "%"), "Zoom")
        {
            this.IsVisible = true;
            this.AsStripItem();
            ((ToolbarIconWithDropdownforZoomPercentage)this.View).IconLabel.SetBinding(Label.TextProperty, new Binding(nameof(CalvaRo.ZoomFactor), source: pdfViewer, converter: new ZoomFactorPercentageConverter()));
        }
    }

    /// <summary>Zooms in; disabled at the largest zoom.</summary>
    internal class ZoomInToolbarItem : IconToolbarItem
    {
        internal ZoomInToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "ZoomInIcon", "ZoomIn")
        {
            this.Follow(CalvaRo.ZoomFactorProperty, () => this.IsEnabled = this.PdfViewer.ZoomPercentage < Constants.MaximumMinMaxValue);
        }
    }

    /// <summary>Undoes the last change; enabled while there is one.</summary>
    internal class UndoToolbarItem : IconToolbarItem
    {
        internal UndoToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "UndoIcon", "Undo")
        {
            this.Follow(CalvaRo.UndoCountProperty, () => this.IsEnabled = this.PdfViewer.UndoCount > 0);
        }
    }

    /// <summary>Redoes the last undone change; enabled while there is one.</summary>
    internal class RedoToolbarItem : IconToolbarItem
    {
        internal RedoToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "RedoIcon", "Redo")
        {
            this.Follow(CalvaRo.RedoCountProperty, () => this.IsEnabled = this.PdfViewer.RedoCount > 0);
        }
    }

    /// <summary>Selects annotations; selected while no annotation mode is on.</summary>
    internal class SelectToolbarItem : IconToolbarItem
    {
        internal SelectToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "SelectIcon", "Select")
        {
            this.Follow(CalvaRo.AnnotationModeProperty, () => this.IsSelected = this.PdfViewer.AnnotationMode == AnnotationMode.None);
        }
    }

    /// <summary>Erases ink; selected while the ink eraser is on.</summary>
    internal class EraserToolbarItem : IconToolbarItem
    {
        internal EraserToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "EraserIcon", "Eraser")
        {
            this.Follow(CalvaRo.AnnotationModeProperty, () => this.IsSelected = this.PdfViewer.AnnotationMode == AnnotationMode.InkEraser);
        }
    }

    /// <summary>
    /// A text markup tool: selected while its annotation mode is on, tinted with its markup colour,
    /// and tapped through its own recognizer.
    /// </summary>
    internal abstract class TextMarkupToolbarItem : IconToolbarItem
    {
        protected TextMarkupToolbarItem(CalvaRo pdfViewer, string iconName, AnnotationMode annotationMode) : base(pdfViewer, iconName, iconName)
        {
            this.GestureRecognizers.Add(this.TapGestureRecognizer);
            this.Follow(CalvaRo.AnnotationModeProperty, () => this.IsSelected = this.PdfViewer.AnnotationMode == annotationMode);
        }

        internal TapGestureRecognizer TapGestureRecognizer { get; } = new TapGestureRecognizer();

        /// <summary>The colour of the tool's icon.</summary>
        internal Color TintColor
        {
            get => ((ToolbarButtonIcon)this.View).IconLabel.TextColor;
            set => ((ToolbarButtonIcon)this.View).IconLabel.TextColor = value;
        }
    }

    internal class HighlightToolbarItem : TextMarkupToolbarItem
    {
        internal HighlightToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, FrameworkElement.HighlightIcon, AnnotationMode.Highlight)
        {
        }
    }

    internal class UnderlineToolbarItem : TextMarkupToolbarItem
    {
        internal UnderlineToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, FrameworkElement.UnderlineIcon, AnnotationMode.Underline)
        {
        }
    }

    internal class StrikeThroughToolbarItem : TextMarkupToolbarItem
    {
        internal StrikeThroughToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, FrameworkElement.StrikethroughIcon, AnnotationMode.StrikeOut)
        {
        }
    }

    internal class SquiggleToolbarItem : TextMarkupToolbarItem
    {
        internal SquiggleToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, FrameworkElement.SquigglyIcon, AnnotationMode.Squiggly)
        {
        }
    }

    /// <summary>A sticky note icon to choose; its name is the icon's.</summary>
    internal abstract class StickyNoteIconToolbarItem : IconToolbarItem
    {
        protected StickyNoteIconToolbarItem(CalvaRo pdfViewer, string iconName) : base(pdfViewer, "StickyNote" + iconName + "Icon", iconName)
        {
        }
    }

    internal class CommentsToolbarItem : StickyNoteIconToolbarItem
    {
        internal CommentsToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "Comment")
        {
        }
    }

    internal class HelpToolbarItem : StickyNoteIconToolbarItem
    {
        internal HelpToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "Help")
        {
        }
    }

    internal class InsertToolbarItem : StickyNoteIconToolbarItem
    {
        internal InsertToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "Insert")
        {
        }
    }

    internal class KeyToolbarItem : StickyNoteIconToolbarItem
    {
        internal KeyToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "Key")
        {
        }
    }

    internal class NewParagraphToolbarItem : StickyNoteIconToolbarItem
    {
        internal NewParagraphToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "NewParagraph")
        {
        }
    }

    internal class NewToolbarItem : StickyNoteIconToolbarItem
    {
        internal NewToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "New")
        {
        }
    }

    internal class NoteToolbarItem : StickyNoteIconToolbarItem
    {
        internal NoteToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "Note")
        {
        }
    }

    internal class ParagraphToolbarItem : StickyNoteIconToolbarItem
    {
        internal ParagraphToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "Paragraph")
        {
        }
    }

    internal class RightArrowToolbarItem : StickyNoteIconToolbarItem
    {
        internal RightArrowToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "RightArrow")
        {
        }
    }

    internal class UpArrowToolbarItem : StickyNoteIconToolbarItem
    {
        internal UpArrowToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "UpArrow")
        {
        }
    }

    /// <summary>An item of a secondary toolbar, which acts on the mode the primary one started.</summary>
    internal abstract class SecondaryItem : IconToolbarItem
    {
        protected SecondaryItem(CalvaRo pdfViewer, string iconName, string name) : base(pdfViewer, iconName, name)
        {
        }
    }

    /// <summary>Closes the mode the toolbar belongs to.</summary>
    internal class CloseToolbarItem : SecondaryItem
    {
        internal CloseToolbarItem(CalvaRo pdfViewer) : base(pdfViewer, "CloseIcon", "Close")
        {
        }
    }

    /// <summary>A colour swatch of a toolbar, styled like the annotation toolbar.</summary>
    internal class ColorItem : ToolbarItem
    {
        internal ColorItem(View view, string name) : base(view, name)
        {
        }

        internal Style? ToolbarStyle
        {
            get => this.Style;
            set => this.Style = value;
        }
    }
}
