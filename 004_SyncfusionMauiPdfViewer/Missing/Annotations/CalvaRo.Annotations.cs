using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        private AnnotationRenderer renderer;

        private ViewerAnnotationModule viewerAnnotationModule;

        /// <summary>True once a pen touched a page: the annotation layers then work in stylus mode.</summary>
        internal static bool IsEnteredStylus { get; set; }

        /// <summary>The annotations, form fields and custom bookmarks of the document.</summary>
        internal AnnotationsLoader AnnotationsLoader { get; } = new AnnotationsLoader();

        /// <summary>The annotation modes the user is in, and the ink being added.</summary>
        internal ViewerAnnotationModule Annotation => this.viewerAnnotationModule ??= new ViewerAnnotationModule(this);

        /// <summary>Scales the annotations to the viewer's zoom.</summary>
        internal AnnotationRenderer Renderer => this.renderer ??= new AnnotationRenderer(this);

        /// <summary>Ink drawn on a page that is not yet added to the document.</summary>
        internal InkAnnotation UnconfirmedInk { get; set; }

        /// <summary>The page the last press landed on, which a drawing is aligned to.</summary>
        internal int AlignedPageNumber { get; set; }

        /// <summary>True while the viewer is being torn down.</summary>
        internal bool IsDisposing { get; set; }

        /// <summary>True once the viewer was torn down.</summary>
        internal bool IsDisposed { get; set; }

        /// <summary>
        /// Adds the annotation to the document's annotations and tells the listeners; the page
        /// then counts as having annotations added.
        /// </summary>
        internal void AddAnnotation(Annotation annotation)
        {
            if (!this.AnnotationsLoader.Annotations.Contains(annotation))
            {
                this.AnnotationsLoader.AddAnnotationToDocument(annotation);
            }

            annotation.IsModified = true;
            this.AnnotationSettings?.AnnotationAddedToPage(annotation.PageNumber);
            this.AnnotationsLoader.OnAnnotationAdded(annotation);
        }

        /// <summary>Draws the annotations of the page again.</summary>
        internal void RedrawPage(int pageNumber)
        {
            foreach (var annotation in this.AnnotationsLoader.Annotations.Where(annotation => annotation.PageNumber == pageNumber))
            {
                annotation.Invalidate();
            }
        }

        /// <summary>
        /// The eraser went over the ink views: their ink annotations are taken off their pages and
        /// out of the document.
        /// </summary>
        internal void HandlePdfInkEraser(List<InkDrawableView> inkViews)
        {
            foreach (var inkView in inkViews.OfType<InkAnnotationView>())
            {
                (inkView.Parent as AnnotationContainerExt)?.RemoveAnnotation(inkView.Annotation);
                this.AnnotationsLoader.Annotations.Remove(inkView.Annotation);
                this.AnnotationsLoader.OnInkErased(new InkErasedEventArgs());
            }
        }
    }

    /// <summary>
    /// The annotation modes the user is in, and the ink drawn but not yet added.
    /// </summary>
    internal class ViewerAnnotationModule
    {
        private readonly CalvaRo viewer;

        internal ViewerAnnotationModule(CalvaRo viewer)
        {
            this.viewer = viewer;
        }

        /// <summary>True while ink is drawn as a signature.</summary>
        internal bool IsInInkSignatureMode { get; private set; }

        /// <summary>True while a signature is being placed.</summary>
        internal bool IsInSignatureMode { get; private set; }

        /// <summary>True while a free text is being added.</summary>
        internal bool IsInAddFreeTextMode { get; private set; }

        /// <summary>Adds the ink drawn on a page to the document.</summary>
        internal void AddInkItem()
        {
            if (this.viewer.UnconfirmedInk != null)
            {
                this.viewer.AddAnnotation(this.viewer.UnconfirmedInk);
                this.viewer.UnconfirmedInk = null;
            }
        }

        /// <summary>Enters or leaves ink signature mode; leaving it ends the signature annotation mode.</summary>
        internal void UpdateIsInInkSignatureMode(bool value)
        {
            this.IsInInkSignatureMode = value;
            this.LeaveMode(value, AnnotationMode.Signature);
        }

        /// <summary>Enters or leaves signature mode; leaving it ends the signature annotation mode.</summary>
        internal void UpdateIsInSignatureMode(bool value)
        {
            this.IsInSignatureMode = value;
            this.LeaveMode(value, AnnotationMode.Signature);
        }

        /// <summary>Enters or leaves free text mode; leaving it ends the free text annotation mode.</summary>
        internal void UpdateIsInAddFreeTextMode(bool value)
        {
            this.IsInAddFreeTextMode = value;
            this.LeaveMode(value, AnnotationMode.FreeText);
        }

        private void LeaveMode(bool value, AnnotationMode mode)
        {
            if (!value && this.viewer.AnnotationMode == mode)
            {
                this.viewer.AnnotationMode = AnnotationMode.None;
            }
        }
    }
}
