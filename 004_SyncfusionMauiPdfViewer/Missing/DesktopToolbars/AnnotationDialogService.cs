using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Shows one annotation properties view (a palette, a slider, a list) at the top of the viewer,
    /// over the pages.
    /// </summary>
    internal class AnnotationDialogService
    {
        private readonly CalvaRo pdfViewer;

        /// <summary>
        /// The host is transparent to input so taps outside the shown view reach the pages. It does
        /// not cascade, so the view itself still takes input.
        /// </summary>
        private readonly Grid host = new Grid() { InputTransparent = true, CascadeInputTransparent = false };

        private View? annotationPropertiesView;

        internal AnnotationDialogService(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
        }

        internal void ShowAnnotationPropertiesView(View view)
        {
            // Only one view is shown at a time, so the previous one is removed first.
            this.HideAnnotationPropertiesView();
            // The host is added to the viewer on the first show and stays there afterwards.
            if (this.host.Parent == null)
            {
                this.pdfViewer.Children.Add(this.host);
            }

            view.VerticalOptions = LayoutOptions.Start;
            view.HorizontalOptions = LayoutOptions.Center;
            this.host.Add(view);
            this.annotationPropertiesView = view;
        }

        internal void HideAnnotationPropertiesView()
        {
            if (this.annotationPropertiesView != null)
            {
                this.host.Remove(this.annotationPropertiesView);
                this.annotationPropertiesView = null;
            }
        }
    }
}
