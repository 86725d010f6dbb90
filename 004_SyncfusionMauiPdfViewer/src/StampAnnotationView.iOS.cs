/*
 * StampView subclass implementing IAnnotationView for iOS; only the Annotation auto-property holds
 * state, while the size, automation, parent-removal and image-capture methods have empty bodies.
 */
using Syncfusion.Maui.Core.Annotations;
using UIKit;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StampAnnotationView : StampView, IAnnotationView
    {
        #region Methods

        /// <inheritdoc/>
        public Annotation Annotation { get; set; }

        /// <inheritdoc/>
        protected override void OnSizeAllocated(double width, double height)
        {
        }

        /// <inheritdoc/>
        public void SetAutomationId()
        {
        }

        void RemoveParent(StampAnnotation stampAnnotation)
        {
        }

        internal async void CaptureImage()
        {
        }
        #endregion
    }
}
