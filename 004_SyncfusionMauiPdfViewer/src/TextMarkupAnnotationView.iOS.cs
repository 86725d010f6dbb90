/*
 * iOS view joining a TextMarkupView to an annotation through IAnnotationView; the constructor
 * accepts any Annotation and keeps it, while the bounds property and the drawing, zoom, layout and
 * parent methods have empty bodies.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal class TextMarkupAnnotationView : TextMarkupView, IAnnotationView
    {
        #region Properties

        /// <inheritdoc/>
        public Annotation Annotation { get; set; }
        /// <summary>
        /// Nullable and write-only; a list assigned here is not stored.
        /// </summary>
        internal List<Rect>? ChildPlacedPageBounds { set { } }

        #endregion

        #region constructor

        internal TextMarkupAnnotationView(Annotation textMarkupAnnotation, AnnotationSettings annotationSettings)
        {
            this.Annotation = textMarkupAnnotation;
        }
        #endregion

        #region Methods

        void TextMarkupView_ParentChanged(object sender, EventArgs e)
        {
        }

        /// <inheritdoc/>
        public void SetAutomationId()
        {
        }

        internal void PreserveSquigglyQualityOnZoom()
        {
        }

        internal void DrawMarkupAnnotations(Annotation textMarkupAnnotation)
        {
        }

        void SetLayoutBounds(View view, Rect bounds)
        {
        }
        #endregion
    }
}
