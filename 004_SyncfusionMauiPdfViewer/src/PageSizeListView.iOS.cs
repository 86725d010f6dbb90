/*
 * Shows the page size dropdown: a Page Size header followed by localized Actual Size, Fit Page and
 * Fit Width entries, and maps a tap to the viewer's ZoomMode. Layout goes through ListViewExt with
 * three sub-items and a PageSizeTopContainer header. The chosen entry is highlighted after the
 * mode is set. DisappearHighlight and the color setters restyle the list through its resources.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PageSizeListView : ContentView, IThemeElement
    {
        public PageSizeListView(CalvaRo pdfviewer)
        {
            this.pdfViewerBase = pdfviewer.pdfViewerBase;
            this.InitializeComponent();
            ApplyDynamicStyles();
        }

        private void InitializeComponent()
        {
            SfListView pageSizeListView = new SfListView();
            pageSizeListView.ItemSize = 35;
            pageSizeListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            pageSizeListView.ItemTapped += SfListView_ItemTapped;
            pageSizeListView.ItemTemplate = new DataTemplate(() => this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, CalvaRo.listViewTemplateKey)?.View);
            ListViewExt.SetSubItemCount(pageSizeListView, 3);
            ListViewExt.SetDataTemplate(pageSizeListView, this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, CalvaRo.listViewTemplateKey));
            ListViewExt.SetHeaderSize(pageSizeListView, 46);
            ListViewExt.SetHeader(pageSizeListView, this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, "PageSizeTopContainer"));
            pageSizeListView.Padding = new Thickness(7);
            pageSizeListView.HeightRequest = 90.0;
            pageSizeListView.ItemsSource = new List<string>()
            {
                "Page Size",
                this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("ActualSize"),
                this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("FitPage"),
                this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("FitWidth")
            };
            this.Content = pageSizeListView;
        }
        void SfListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            try
            {
                var item = e.DataItem;
                // Skips null items, non-string items and the header, so only the three zoom
                // entries continue.
                if (item == null || typeof(string).IsInstanceOfType(item) == false || string.Compare((item as string)?.Trim(), "Page Size", StringComparison.InvariantCulture) == 0)
                    return;
                // ActualSize resets ZoomMode to its default value and updates the highlight.
                if (item.ToString() == this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("ActualSize"))
                {
                    this.pdfViewerBase.ZoomMode = default(ZoomMode);
                }
                else if (item.ToString() == this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("FitPage"))
                {
                    this.pdfViewerBase.ZoomMode = ZoomMode.FitToPage;
                }
                else if (item.ToString() == this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("FitWidth"))
                {
                    this.pdfViewerBase.ZoomMode = ZoomMode.FitToWidth;
                }
                SetHighlight();
            }
            catch (Exception ex)
            {
                // Errors are written to debug output and the tap is dropped.
                System.Diagnostics.Debug.WriteLine("Exception");
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        internal void DisposeItem()
        {
            ((SfListView)this.Content).ItemTapped -= SfListView_ItemTapped;
        }
        internal void DisappearHighlight()
        {
            // Restores item text color from the page size text resource through GetTextColor.
            PageSizeListViewTextColor = GetTextColor(CalvaRo.pageSizeListViewTextColorResourceKey);            
        }

        internal Color PageSizeListViewBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; } }
        internal Color PageSizeListViewTextColor { set { ((SfListView)this.Content).Resources["ListViewItemTextColor"] = value; } }
        internal Color PageSizeListViewHoverColor { set { ((SfListView)this.Content).Resources["ListViewItemHoverColor"] = value; } }
        /// <summary>
        /// The pressed color becomes the selection background brush of the list.
        /// </summary>
        internal Color PageSizeListViewPressedColor { set { ((SfListView)this.Content).SelectionBackground = new SolidColorBrush(value); } }

        private void ApplyDynamicStyles()
        {
            PageSizeListViewBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey);
            PageSizeListViewTextColor = SetDynamicColor(CalvaRo.pageSizeListViewTextColorResourceKey);
            PageSizeListViewHoverColor = SetDynamicColor(CalvaRo.pageSizeListViewHoverColorResourceKey);
            PageSizeListViewPressedColor = SetDynamicColor(CalvaRo.pageSizeListViewPressedColorResourceKey);
        }

        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            SetAppTheme(newTheme);
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            SetAppTheme(newTheme);
        }
    }
}
