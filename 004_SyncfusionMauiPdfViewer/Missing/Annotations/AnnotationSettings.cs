using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class AnnotationSettings : INotifyPropertyChanged
    {
        /// <summary>The pages the user added annotations to.</summary>
        private readonly HashSet<int> pagesWithAddedAnnotations = new HashSet<int>();

        /// <summary>
        /// Settings with each kind's default appearance.
        /// </summary>
        public AnnotationSettings()
        {
            this.square = new ShapeAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = AnnotationConstants.DefaultStrokeThickness };
            this.circle = new ShapeAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = AnnotationConstants.DefaultStrokeThickness };
            this.line = new ShapeAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = AnnotationConstants.DefaultStrokeThickness };
            this.arrow = new ShapeAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = AnnotationConstants.DefaultStrokeThickness };
            this.polyline = new ShapeAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = AnnotationConstants.DefaultStrokeThickness };
            this.polygon = new ShapeAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = AnnotationConstants.DefaultStrokeThickness };
            this.ink = new InkAnnotationSettings { Color = Colors.Red, Opacity = 1, BorderWidth = 2 };
            this.stamp = new StampAnnotationSettings { Opacity = 1 };
            this.highlight = new TextMarkupAnnotationSettings { Color = Colors.Yellow, Opacity = 0.5f };
            this.strikeOut = new TextMarkupAnnotationSettings { Color = Colors.Red, Opacity = 1 };
            this.underline = new TextMarkupAnnotationSettings { Color = Colors.Green, Opacity = 1 };
            this.squiggly = new TextMarkupAnnotationSettings { Color = Colors.Red, Opacity = 1 };
            this.stickyNote = new StickyNoteAnnotationSettings { Color = Colors.Yellow, Opacity = 1 };
            this.inkEraser = new InkEraserSettings();
            this.freeText = new FreeTextAnnotationSettings { Color = Colors.Black, Opacity = 1, FontSize = 12, BorderWidth = 1 };
            this.selector = new AnnotationSelectorSettings();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The viewer the settings belong to.</summary>
        internal CalvaRo PdfViewer { get; set; }

        /// <summary>What the user is doing on the pages.</summary>
        internal Enums.Interaction CurrentInteraction { get; set; }

        /// <summary>Whether a form field is being edited.</summary>
        internal Enums.FieldState FieldState { get; set; }

        /// <summary>The appearance settings of the annotation mode the viewer is in.</summary>
        internal AnnotationAppearanceSettings AppearanceSettings => this.PdfViewer?.AnnotationMode switch
        {
            AnnotationMode.Square => this.square,
            AnnotationMode.Circle => this.circle,
            AnnotationMode.Line => this.line,
            AnnotationMode.Arrow => this.arrow,
            AnnotationMode.Polyline => this.polyline,
            AnnotationMode.Polygon => this.polygon,
            AnnotationMode.Ink => this.ink,
            AnnotationMode.Highlight => this.highlight,
            AnnotationMode.Underline => this.underline,
            AnnotationMode.StrikeOut => this.strikeOut,
            AnnotationMode.Squiggly => this.squiggly,
            AnnotationMode.StickyNote => this.stickyNote,
            AnnotationMode.FreeText => this.freeText,
            _ => new AnnotationAppearanceSettings(),
        };

        /// <summary>The stroke thickness picked on the toolbar, or null for the default.</summary>
        internal float? StrokeThickness { get; set; }

        /// <summary>The opacity picked on the toolbar, in percent, or null for the default.</summary>
        internal float? Opacity { get; set; }

        /// <summary>The thickness ink is drawn with.</summary>
        internal float InkStrokeThickness => this.ink.BorderWidth;

        /// <summary>The opacity ink is drawn with.</summary>
        internal float InkOpacity => this.ink.Opacity;

        /// <summary>The size of the ink eraser.</summary>
        internal float InkEraserSize => this.inkEraser.Thickness;

        /// <summary>The list box field being edited had its selection changed.</summary>
        internal bool IsListBoxSelectionChanged { get; set; }

        /// <summary>The tap on the list box field being edited fell outside its scrolled items.</summary>
        internal bool IsListBoxOutOfScrollBounds { get; set; }

        /// <summary>A list box field is being edited.</summary>
        internal bool ListBoxFieldEdited { get; set; }

        /// <summary>A combo box field is being edited.</summary>
        internal bool ComboBoxFieldEdited { get; set; }

        /// <summary>The item of the combo box field being edited changed.</summary>
        internal bool IsComboBoxItemChanged { get; set; }

        /// <summary>The list of the combo box field being edited is scrolling.</summary>
        internal bool IsScrolling { get; set; }

        /// <summary>The tap on the combo box field being edited fell outside its scrolled list.</summary>
        internal bool IsOutOfScrollBounds { get; set; }

        /// <summary>The view of the form field being edited, or null.</summary>
        internal View EditedFormFieldView { get; set; }

        /// <summary>The drop-down views of the combo box fields on every page.</summary>
        internal List<View> ComboBoxFormFieldViews { get; } = new List<View>();

        /// <summary>The form fields are to be drawn again.</summary>
        internal bool Redraw { get; set; }

        /// <summary>True when the user added annotations to the page.</summary>
        internal bool IsAnnotationAddedToPage(int pageNumber) => this.pagesWithAddedAnnotations.Contains(pageNumber);

        /// <summary>Notes that the user added an annotation to the page.</summary>
        internal void AnnotationAddedToPage(int pageNumber) => this.pagesWithAddedAnnotations.Add(pageNumber);

        /// <summary>Forgets the document's interaction and form field state.</summary>
        internal void Unload()
        {
            this.pagesWithAddedAnnotations.Clear();
            this.CurrentInteraction = Enums.Interaction.None;
            this.FieldState = Enums.FieldState.None;
            this.EditedFormFieldView = null;
            this.ComboBoxFormFieldViews.Clear();
            this.ListBoxFieldEdited = this.ComboBoxFieldEdited = false;
            this.IsListBoxSelectionChanged = this.IsListBoxOutOfScrollBounds = false;
            this.IsComboBoxItemChanged = this.IsScrolling = this.IsOutOfScrollBounds = false;
        }

        /// <summary>Unloads the state and lets go of the viewer.</summary>
        internal void Dispose()
        {
            this.Unload();
            this.PdfViewer = null;
        }

        internal void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public partial class AnnotationAppearanceSettings
    {
        private Color color;

        /// <summary>The border style the shape canvases draw with: a shape's own style, else solid.</summary>
        internal Syncfusion.Maui.Core.Annotations.BorderStyle BorderStyle =>
            this is ShapeAnnotationSettings shape && shape.BorderStyle == Syncfusion.Maui.PdfViewer.BorderStyle.Cloudy
                ? Syncfusion.Maui.Core.Annotations.BorderStyle.Cloudy
                : Syncfusion.Maui.Core.Annotations.BorderStyle.Solid;
    }

    public partial class ShapeAnnotationSettings
    {
        private Color fillColor;

        private Size minimumSize;
    }

    public partial class InkAnnotationSettings
    {
        private Size minimumSize;
    }

    public partial class FreeTextAnnotationSettings
    {
        private Color fillColor;

        private Color borderColor;
    }

    public partial class StampAnnotationSettings : INotifyPropertyChanged
    {
        private Size minimumSize;

        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public partial class AnnotationSelectorSettings
    {
        /// <summary>The colours the selection is drawn in.</summary>
        internal SelectorStyle Style { get; } = new SelectorStyle();
    }
}
