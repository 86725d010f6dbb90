/*
 * Desktop view for a free text annotation. The constructor passes the annotation's Settings and a
 * viewport manager to the FreeTextView base, sets the frame to an empty rectangle, and then
 * records the annotation and its settings. SetAutomationId gives the annotation a GUID-based name
 * if it has none, then builds the view's AutomationId from that name followed by a second, freshly
 * generated GUID name.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FreeTextAnnotationView : FreeTextView, IAnnotationView
    {
        private readonly FreeTextAnnotation? freeTextAnnotation;
        private readonly AnnotationSettings? annotationSettings;

        public Annotation Annotation { get; set; }

        internal FreeTextAnnotationView(FreeTextAnnotation freeTextAnnotation, AnnotationSettings annotationSettings, ViewportManager manager)
            : base(freeTextAnnotation.Settings, manager)
        {
            // InitializeFrame only sets Frame, so it can run before the fields below are assigned;
            // anything added to it that reads freeTextAnnotation or annotationSettings would see
            // null.
            InitializeFrame();
            this.freeTextAnnotation = freeTextAnnotation;
            // Annotation and freeTextAnnotation hold the same object; code that works through
            // IAnnotationView reaches it by Annotation.
            Annotation = this.freeTextAnnotation;
            this.annotationSettings = annotationSettings;
        }

        private void CreateFreeTextAnnotation()
        {
        }

        private void InitializeBorder(FreeTextAnnotation freeTextAnnotation)
        {
        }

        private void InitializeFrame()
        {
            Frame = new Microsoft.Maui.Graphics.Rect(0, 0, 0, 0);
        }

        private void AddRotatedFreeTextAnnotation(FreeTextAnnotation freeTextAnnotation)
        {
        }

        private void FreeTextEditor_Completed(object? sender, EventArgs e)
        {
        }

        internal void SetBoundsSilently(Microsoft.Maui.Graphics.Rect bounds)
        {
        }

        internal void AutoResizeFreeText(Microsoft.Maui.Graphics.Rect pageBounds, Microsoft.Maui.Graphics.Rect textBounds)
        {
        }

        private void CreateEditorForEditMode()
        {
        }

        private async void FreeTextEditor_ParentChanged(object? sender, EventArgs e)
        {
            await Task.Delay(100);
        }

        public void SetAutomationId()
        {
            // Without an annotation there is no name to build on, so the AutomationId stays as it
            // was.
            if (Annotation == null)
            {
                return;
            }

            // Naming the annotation here means later calls reuse the same name as their prefix.
            if (string.IsNullOrEmpty(Annotation.Name))
            {
                Annotation.Name = PdfViewerUtils.GetGuidName(Guid.NewGuid());
            }

            // A new GUID is appended on every call, so two calls give different AutomationIds even
            // when the annotation's name is already fixed.
            AutomationId = Annotation.Name + PdfViewerUtils.GetGuidName(Guid.NewGuid());
        }
    }
}
