/*
 * Shows the page layout dropdown: a localized header entry followed by vertical and continuous
 * layout entries, and sets the viewer's PageViewMode from the tapped one. The list is built
 * through ListViewExt with three sub-items and a ViewModeTopContainer header, and the chosen entry
 * is highlighted afterwards. Colors come from the dropdown resource keys, with a hover key of its
 * own.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ViewModeOptions : ContentView, IThemeElement
    {
        #region Constructor
        internal ViewModeOptions(CalvaRo pdfviewer)
        {
            this.pdfViewerBase = pdfviewer.pdfViewerBase;
            this.InitializeComponent();
            ApplyDynamicStyles();
        }
        #endregion
        #region Private Methods
        private void InitializeComponent()
        {
            SfListView viewModeOptionsListView = new SfListView();
            viewModeOptionsListView.ItemSize = 35;
            viewModeOptionsListView.SelectionMode = ListViewSelectionMode.SingleDeselect;           
            viewModeOptionsListView.ItemTapped += SfListView_ItemTapped;            
            viewModeOptionsListView.ItemTemplate = new DataTemplate(() => this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, CalvaRo.listViewTemplateKey)?.View);
            ListViewExt.SetSubItemCount(viewModeOptionsListView, 3);
            ListViewExt.SetDataTemplate(viewModeOptionsListView, this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, CalvaRo.listViewTemplateKey));
            ListViewExt.SetHeaderSize(viewModeOptionsListView, 46);
            ListViewExt.SetHeader(viewModeOptionsListView, this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, "ViewModeTopContainer"));
            viewModeOptionsListView.Padding = new Thickness(7);
            viewModeOptionsListView.HeightRequest = 90.0;
            viewModeOptionsListView.ItemsSource = new List<string>()
            {
                this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("OverflowPageLayoutOptions"),
                this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("VerticalPageLayout"),
                this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("ContinuousPageLayout")
            };
            this.Content = viewModeOptionsListView;
        }
        void SfListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            var item = e.DataItem;
            // Unlike the font and page size lists, this header is localized, so it is skipped by
            // comparing trimmed text with the localized label. Null and non-string items are
            // skipped too.
            if (item == null || typeof(string).IsInstanceOfType(item) == false || string.Compare((item as string)?.Trim(), this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("OverflowPageLayoutOptions")?.Trim(), StringComparison.InvariantCulture) == 0)
                return;
            // Vertical maps to PageLayoutMode.Single and Continuous to PageLayoutMode.Continuous;
            // a string matching neither changes nothing but is still highlighted.
            if (item.ToString() == this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("VerticalPageLayout"))
            {
                this.pdfViewerBase.PageViewMode = PageLayoutMode.Single;
            }
            else if (item.ToString() == this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("ContinuousPageLayout"))
            {
                this.pdfViewerBase.PageViewMode = PageLayoutMode.Continuous;
            }
            SetHighlight();
        }
        #endregion
        internal Color ViewModeOptionBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; } }
        internal Color ViewModeOptionTextColor { set { ((SfListView)this.Content).Resources["ListViewItemTextColor"] = value; } }
        internal Color ViewModeOptionHoverColor { set { ((SfListView)this.Content).Resources["ListViewItemHoverColor"] = value; } }
        internal Color ViewModeOptionPressedColor { set { ((SfListView)this.Content).SelectionBackground = new SolidColorBrush(value); } }

        private  void ApplyDynamicStyles()
        {
            ViewModeOptionBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey);
            ViewModeOptionTextColor = SetDynamicColor(CalvaRo.dropdownListTextColorResourceKey);
            // Hover uses the page view resource key, while the other colors share the general
            // dropdown keys.
            ViewModeOptionHoverColor= SetDynamicColor(CalvaRo.pageViewListViewHoverColorResourceKey);
            ViewModeOptionPressedColor = SetDynamicColor(CalvaRo.dropdownListPressedColorResourceKey);
        }

        /// <summary>
        /// Only calls SetAppTheme; the list colors are assigned by ApplyDynamicStyles at
        /// construction.
        /// </summary>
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
