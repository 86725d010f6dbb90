using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PrimaryToolbarViewDesktop
    {
        /// <summary>
        /// Joins the items AddItems made to the viewer: a tap on an item runs it, the page entry goes
        /// to the page typed in, and the page items follow the viewer's page.
        /// </summary>
        internal void WireItems()
        {
            foreach (var strip in new[] { this.LeadingView, this.CenterView, this.TrailingView, this.BottomToolbar })
            {
                strip.Tapped += this.TopToolbar_Tapped;
            }

            var pdfViewer = this.pdfViewer!;
            if (pdfViewer.PageEntryBorder != null && this.GetView("Page_No_Id") is ToolbarItem pageNumberItem)
            {
                pageNumberItem.ToolbarItemView = pdfViewer.PageEntryBorder;
                pdfViewer.PageEntryBorder.PageEntry.Completed += this.PageEntry_Completed;
            }

            pdfViewer.PropertyChanged += this.OnViewerPageChanged;
        }

        /// <summary>Runs the item of the key: a page up or down, a zoom out or in, the annotation toolbar, the search bar, the other page layout, the outline pane or the print.</summary>
        private void RunItem(string key)
        {
            var pdfViewer = this.pdfViewer!;
            switch (key)
            {
                case "Page_Up_Id":
                    pdfViewer.GoToPage(pdfViewer.PageNumber - 1);
                    break;
                case "Page_Down_Id":
                    pdfViewer.GoToPage(pdfViewer.PageNumber + 1);
                    break;
                case "Zoom_In_Id":
                    pdfViewer.ZoomFactor += 0.25;
                    break;
                case "Zoom_Out_Id":
                    pdfViewer.ZoomFactor -= 0.25;
                    break;
                case "Annotation_Id":
                    pdfViewer.ShowAnnotationToolbar(!((View)pdfViewer.AnnotationToolbar).IsVisible);
                    break;
                case "Search_Id":
                    pdfViewer.ToggleSearch();
                    break;
                case "PageViewMode_Id":
                    pdfViewer.PageLayoutMode = pdfViewer.PageLayoutMode == PageLayoutMode.Continuous ? PageLayoutMode.Single : PageLayoutMode.Continuous;
                    break;
                case "Navigation_Id":
                    pdfViewer.IsOutlineViewVisible = !pdfViewer.IsOutlineViewVisible;
                    break;
                case "Print_Document_Id":
                    pdfViewer.PrintDocument();
                    break;
            }
        }

        /// <summary>Goes to the page number typed in the page entry; a number outside the document is told and the page stays.</summary>
        private void GoToEnteredPage()
        {
            var pdfViewer = this.pdfViewer!;
            var text = pdfViewer.PageEntryBorder!.PageEntry.Text;
            if (int.TryParse(text, out int pageNumber) && pageNumber >= 1 && pageNumber <= pdfViewer.PageCount)
            {
                pdfViewer.GoToPage(pageNumber);
            }
            else
            {
                pdfViewer.ShowPageNavigationError();
            }

            this.UpdatePageItems();
        }

        private void OnViewerPageChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CalvaRo.PageNumber) || e.PropertyName == nameof(CalvaRo.PageCount))
            {
                this.UpdatePageItems();
            }
            else if (e.PropertyName == nameof(CalvaRo.ZoomFactor))
            {
                this.GetView("Zoom_In_Id")!.IsEnabled = this.pdfViewer!.ZoomPercentage != Constants.MaximumMinMaxValue;
                this.GetView("Zoom_Out_Id")!.IsEnabled = this.pdfViewer.ZoomPercentage != Constants.MinimumMinMaxValue;
            }
        }

        /// <summary>The page entry reads the page and the count, and the page items are enabled where there is a page to go to.</summary>
        private void UpdatePageItems()
        {
            var pdfViewer = this.pdfViewer!;
            pdfViewer.PageNumberEntryText = string.Format(pdfViewer.PageJumpLabelText, pdfViewer.CurrentPageNumber, pdfViewer.PageCount);
            if (pdfViewer.PageEntryBorder != null)
            {
                pdfViewer.PageEntryBorder.PageEntry.PageNumberEntryText = pdfViewer.PageNumberEntryText;
            }

            this.GetView("Page_Up_Id")!.IsEnabled = pdfViewer.CurrentIndex > 0;
            this.GetView("Page_Down_Id")!.IsEnabled = pdfViewer.CurrentIndex < pdfViewer.PageCount - 1;
        }
    }
}
