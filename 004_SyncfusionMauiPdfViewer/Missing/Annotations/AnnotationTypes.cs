using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The states the annotation layer of a page moves through.
    /// </summary>
    internal static class Enums
    {
        /// <summary>What the user is doing on the pages.</summary>
        internal enum Interaction
        {
            None,
            InkSignature,
            Shapes,
            Formfield,
            FreeText
        }

        /// <summary>Whether a form field is being edited.</summary>
        internal enum FieldState
        {
            None,
            Focused
        }
    }

    /// <summary>
    /// Where an annotation came from.
    /// </summary>
    internal enum AnnotationSource
    {
        /// <summary>Drawn or added by the user.</summary>
        User,

        /// <summary>Read from the document.</summary>
        Document
    }

    /// <summary>
    /// The kind of a form field.
    /// </summary>
    internal enum FormFieldType
    {
        TextBox,
        CheckBox,
        RadioButton,
        PushButton,
        DropDown,
        ListBox,
        Signature
    }

    /// <summary>
    /// Which form fields are drawn into the pages when the document is saved.
    /// </summary>
    internal enum FormFieldFlattenOption
    {
        None,
        All
    }

    /// <summary>
    /// How a bookmark's title is shown.
    /// </summary>
    internal enum BookmarkStyle
    {
        Regular,
        Bold,
        Italic
    }

    /// <summary>
    /// Marks the text markup annotations (highlight, underline, strikeout, squiggly), which lie on the
    /// text and cannot be moved or resized.
    /// </summary>
    internal interface TextMarkupAnnotation
    {
    }

    /// <summary>
    /// An annotation that stands for a form field's widget on the page.
    /// </summary>
    internal class FormFieldAnnotation : Annotation
    {
        internal FormFieldAnnotation(FormWidget widget)
        {
            this.Widget = widget;
            this.View = widget.View;
            this.PageNumber = widget.Field.PageNumber;
        }

        internal FormWidget Widget { get; }

        /// <summary>Draws the widget's view again from its field.</summary>
        internal void Redraw()
        {
            if (this.Widget.View is VisualElement view)
            {
                view.InvalidateMeasure();
            }
        }
    }

    /// <summary>
    /// A stamp that can keep itself current with a timer while it is on the page.
    /// </summary>
    internal abstract class StampAnnotationBase : Annotation
    {
        /// <summary>True while the stamp's timer runs.</summary>
        internal bool IsTimerEnabled { get; set; }

        /// <summary>How often the timer refreshes the stamp.</summary>
        internal TimeSpan TimerInterval { get; set; } = TimeSpan.FromSeconds(1);
    }

    /// <summary>
    /// The colours programmatic highlights take, by the colour they were given; a colour with no entry
    /// keeps itself.
    /// </summary>
    internal class HighlightColorMap : Dictionary<Color, Color[]>
    {
        internal new Color[] this[Color color] => this.TryGetValue(color, out var colors) ? colors : new[] { color };
    }

    /// <summary>
    /// The view of a form field laid over the page.
    /// </summary>
    internal class FormFieldView : ContentView
    {
        /// <summary>False lets touches pass through the view.</summary>
        internal bool IsHitTestVisible
        {
            get => !this.InputTransparent;
            set => this.InputTransparent = !value;
        }
    }

    /// <summary>
    /// The ink drawn into a signature field.
    /// </summary>
    internal class PdfInkView : FormFieldView
    {
    }

    /// <summary>
    /// The drop-down of a combo box field.
    /// </summary>
    internal class PdfComboBoxView : FormFieldView
    {
        /// <summary>Where the page was last tapped while the list was open, in page points.</summary>
        internal Point TappedPoint { get; set; }
    }

    /// <summary>
    /// The list of a list box field.
    /// </summary>
    internal class PdfListBoxView : FormFieldView
    {
        /// <summary>Where the page was last tapped while the list was edited, in page points.</summary>
        internal Point TappedPoint { get; set; }
    }

    /// <summary>
    /// The editor of the form field that has the focus.
    /// </summary>
    internal class FormFieldEditor
    {
        internal static FormFieldEditor Instance { get; } = new FormFieldEditor();

        /// <summary>The view of the field being edited, or null.</summary>
        internal View FocusedView { get; set; }
    }

    /// <summary>
    /// Names for annotations and their views.
    /// </summary>
    internal static class PdfViewerUtils
    {
        /// <summary>The guid as 32 hex digits, without dashes.</summary>
        internal static string GetGuidName(Guid guid) => guid.ToString("N");
    }

    /// <summary>
    /// Extensions over the element tree and colours.
    /// </summary>
    internal static class AnnotationElementExt
    {
        /// <summary>The viewer that holds the element, or null.</summary>
        internal static CalvaRo GetViewer(this Element element)
        {
            while (element != null && element is not CalvaRo)
            {
                element = element.Parent;
            }

            return element as CalvaRo;
        }

        /// <summary>The viewport manager of the page layer that holds the element, or null.</summary>
        internal static ViewportManager FindViewport(this Element element)
        {
            while (element != null && element is not AnnotationContainerExt)
            {
                element = element.Parent;
            }

            return (element as AnnotationContainerExt)?.ViewportManager;
        }

        /// <summary>A missing colour paints nothing.</summary>
        internal static Color ToMauiColor(this Color color) => color ?? Colors.Transparent;
    }

    /// <summary>
    /// Scales a viewer's annotations: page points to pixels at the viewer's zoom.
    /// </summary>
    internal class AnnotationRenderer
    {
        private readonly CalvaRo viewer;

        internal AnnotationRenderer(CalvaRo viewer)
        {
            this.viewer = viewer;
        }

        /// <summary>The renderer of annotations not (yet) on a viewer: no zoom.</summary>
        internal static AnnotationRenderer Unzoomed { get; } = new AnnotationRenderer(null);

        /// <summary>
        /// The zoom of the annotations over 96/72 pixels per point: the pages' pixels per point (the
        /// renderer's fit times the zoom) over 96/72, so that annotations lie where the page shows.
        /// </summary>
        internal float ZoomLevel => this.viewer != null ? (float)(this.viewer.ZoomFactor * (this.viewer.PdfRenderer?.DefaultZoom ?? AnnotationConstants.ZoomFactor) / AnnotationConstants.ZoomFactor) : 1f;
    }
}
