using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class FreeTextAnnotation
    {
        /// <summary>The settings the annotation's view takes its font and colours from.</summary>
        internal FreeTextAnnotationSettings Settings { get; set; } = new FreeTextAnnotationSettings();

        /// <summary>True while the text is being edited.</summary>
        internal bool IsEditing { get; set; }

        /// <summary>The editor the text is edited in.</summary>
        internal FreeTextContentEditor ContentEditor { get; } = new FreeTextContentEditor();

        /// <summary>What is measured to size the view while editing: the editor.</summary>
        internal View EditingContent => this.ContentEditor.Editor;

        /// <summary>True for a free text made to carry a comment.</summary>
        internal bool IsCommentsFreeText { get; set; }

        /// <summary>True once the free text holds some text.</summary>
        internal bool HasComment => !string.IsNullOrEmpty(this.Text);

        /// <summary>The border shown round the annotation while it is selected, or null.</summary>
        internal View SelectionBorder { get; set; }

        /// <summary>Starts editing the text in the annotation's view, on the page layer that shows it.</summary>
        internal void EnableEditing()
        {
            if (this.View is FreeTextAnnotationView view && view.Parent is AnnotationContainerExt container)
            {
                container.EditFreeText(view);
            }
        }

        /// <summary>Takes the edited text.</summary>
        internal void SetContent(string text)
        {
            this.Text = text;
            this.IsModified = true;
        }

        /// <summary>Sizes the bounds to the view as laid out, in page points.</summary>
        internal void UpdateMeasuredBounds()
        {
            if (this.View is VisualElement view && view.Width > 0 && view.Height > 0)
            {
                float scale = (float)AnnotationConstants.ZoomFactor * this.Renderer.ZoomLevel;
                this.Bounds = new RectF(this.bounds.X, this.bounds.Y, (float)view.Width / scale, (float)view.Height / scale);
            }
        }
    }

    /// <summary>
    /// The editor a free text annotation is being edited in.
    /// </summary>
    internal class FreeTextContentEditor
    {
        internal Editor Editor { get; set; }

        /// <summary>Keeps the caret after the last character typed.</summary>
        internal void UpdateCaretValue()
        {
            this.Editor.CursorPosition = this.Editor.Text?.Length ?? 0;
        }
    }

    internal partial class FreeTextView
    {
        /// <summary>The editor the text is typed in.</summary>
        internal Editor editor;

        /// <summary>A view whose editor types in the font and colour of the settings.</summary>
        internal FreeTextView(FreeTextAnnotationSettings settings, ViewportManager manager) : base()
        {
            this.editor = new Editor
            {
                FontSize = settings.FontSize,
                TextColor = settings.Color,
                BackgroundColor = Colors.Transparent,
                AutoSize = EditorAutoSizeOption.TextChanges
            };
        }
    }

    internal partial class FreeTextAnnotationView
    {
        /// <summary>True while the annotation's text is being edited.</summary>
        internal bool IsInEditingMode { get; set; }
    }
}
