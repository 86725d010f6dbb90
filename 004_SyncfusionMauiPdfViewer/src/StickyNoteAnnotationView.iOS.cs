/*
 * iOS view joining a StickyNoteView to its annotation through IAnnotationView; the constructor
 * keeps the given sticky note as Annotation, and the focus, size and automation methods have empty
 * bodies.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StickyNoteAnnotationView : StickyNoteView, IAnnotationView
    {
        #region Properties

        /// <inheritdoc/>
        public Annotation Annotation { get; set; }
        #endregion
        #region  constructor

        internal StickyNoteAnnotationView(StickyNoteAnnotation stickyNoteAnnotation, AnnotationSettings annotationSettings)
        {
            // The settings argument is not stored; only the annotation is kept.
            this.Annotation = stickyNoteAnnotation;
        }

        #endregion

        #region Methods

        void StickyNoteAnnotation_Unfocused(object sender, EventArgs e)
        {
        }

        void StickyNoteAnnotation_Focused(object sender, EventArgs e)
        {
        }

        /// <inheritdoc/>
        public void SetAutomationId()
        {
        }

        void Path_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
