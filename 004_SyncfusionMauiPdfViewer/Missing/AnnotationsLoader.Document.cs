using System.Linq;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationsLoader
    {
        /// <summary>Forgets the annotations, form fields and custom bookmarks of the document that was unloaded.</summary>
        internal void ClearAnnotations()
        {
            this.Annotations.Clear();
            this.FormFields.Clear();
            this.CustomBookmarks.Clear();
        }

        /// <summary>Makes the form fields of the document being loaded.</summary>
        internal void InstantiateFormFields()
        {
            this.LoadFormFields(this.documentManager!.LoadedDocument);
        }
    }

    /// <summary>
    /// Acts on the annotations selected on the pages.
    /// </summary>
    internal class AnnotationsController
    {
        private readonly CalvaRo pdfViewer;

        internal AnnotationsController(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        /// <summary>Ends the editing of a selected free text: it is deselected on its page.</summary>
        internal void ResetSelectedFreeTextAnnotation()
        {
            foreach (var container in this.pdfViewer.DrawingCanvas.GetVisualTreeDescendants().OfType<AnnotationContainerExt>())
            {
                if (container.SelectedAnnotation is FreeTextAnnotation freeText)
                {
                    container.DeselectAnnotation(freeText);
                }
            }
        }
    }

    public partial class CalvaRo
    {
        private AnnotationsController? annotationsController;

        internal AnnotationsController AnnotationsController => this.annotationsController ??= new AnnotationsController(this);

        /// <summary>Takes the annotation off its page and out of the document's annotations.</summary>
        internal void RemoveAnnotation(Annotation annotation)
        {
            (annotation.View?.Parent as AnnotationContainerExt)?.RemoveAnnotation(annotation);
            this.AnnotationsLoader.Annotations.Remove(annotation);
        }

        /// <summary>Hides the viewer's views of the type.</summary>
        internal void HideViews<T>()
            where T : VisualElement
        {
            foreach (var view in this.GetVisualTreeDescendants().OfType<T>())
            {
                view.IsVisible = false;
            }
        }
    }

    public partial class AnnotationSettings
    {
        /// <summary>Hides the menu shown over selected text.</summary>
        internal void HideTextMarkupContextMenu() => this.PdfViewer?.HideViews<TextSelectionContextMenu>();

        /// <summary>Hides the dialog that takes an annotation's text.</summary>
        internal void HideTextMarkupAnnotationInput() => this.PdfViewer?.HideViews<FreeTextDialog>();

        /// <summary>Hides the menu shown over a selected shape or stamp.</summary>
        internal void HideShapeAnnotationContextMenu() => this.PdfViewer?.HideViews<StampContextMenu>();

        /// <summary>Hides the text search box.</summary>
        internal void HideTextSearchInput() => this.PdfViewer?.HideViews<SearchDialog>();

        /// <summary>Hides the panel of a note's comments.</summary>
        internal void HideCommentPanelViewForMobile() => this.PdfViewer?.HideViews<StickyNoteDialog>();
    }
}
