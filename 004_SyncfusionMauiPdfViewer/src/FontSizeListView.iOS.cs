/*
 * Shows the font size dropdown: a Font header entry followed by seven sizes from 10 to 24, laid
 * out through ListViewExt with eight sub-items and a FontTopContainer header. A tapped size is
 * trimmed and written into the label inside the viewer's FontBoxItem border, then highlighted.
 * Colors come from the font type resource keys and are re-applied when ThemeManager changes on
 * this view.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FontSizeListView : ContentView, IThemeElement
    {
        public FontSizeListView(CalvaRo pdfviewer)
        {
            this.pdfViewerBase = pdfviewer.pdfViewerBase;
            this.InitializeComponent();
            this.PropertyChanged += FontSizeListView_PropertyChanged;
            ApplyDynamicStyles();
        }

        private void FontSizeListView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ThemeManager")
            {
                ApplyDynamicStyles();
            }
        }

        private void InitializeComponent()
        {
            SfListView fontSizeListView = new SfListView();
            fontSizeListView.ItemSize = ToolbarConstants.FontSizeListView;
            fontSizeListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            fontSizeListView.ItemTapped += SfListView_ItemTapped;
            fontSizeListView.ItemTemplate = new DataTemplate(() => this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, CalvaRo.listViewTemplateKey)?.View);
            ListViewExt.SetSubItemCount(fontSizeListView, 8);
            ListViewExt.SetDataTemplate(fontSizeListView, this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, CalvaRo.listViewTemplateKey));
            ListViewExt.SetHeaderSize(fontSizeListView, 46);
            ListViewExt.SetHeader(fontSizeListView, this.pdfViewerBase.PdfViewer.TemplateContext.GetViewTemplate(this.pdfViewerBase.PdfViewer, "FontTopContainer"));
            fontSizeListView.Padding = new Thickness(7);
            fontSizeListView.HeightRequest = 350.0;
            fontSizeListView.ItemsSource = new List<string>() { "Font", "10", "12", "14", "16", "18", "20", "24" };
            this.Content = fontSizeListView;
        }

        void SfListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            try
            {
                var item = e.DataItem;
                // Skips null items, non-string items and the Font header, compared after trimming,
                // so only a size such as "14" reaches the font box.
                if (item == null || typeof(string).IsInstanceOfType(item) == false || string.Compare((item as string)?.Trim(), "Font", StringComparison.InvariantCulture) == 0)
                    return;
                // FontBoxItem must be a Border whose Content is a Label; otherwise the casts throw
                // and the catch below swallows the error.
                var textBoxControl = pdfViewerBase.PdfViewer.FindChild("FontBoxItem");
                ((Label)((Border)textBoxControl).Content).Text = (item as string).Trim();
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
            // Restores item text color from the font type text resource through GetTextColor.
            PageSizeListViewTextColor = GetTextColor(CalvaRo.FontTypeListViewTextColorResourceKey);
        }

        internal Color PageSizeListViewBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; } }
        internal Color PageSizeListViewTextColor { set { ((SfListView)this.Content).Resources["ListViewItemTextColor"] = value; } }
        internal Color PageSizeListViewHoverColor { set { ((SfListView)this.Content).Resources["ListViewItemHoverColor"] = value; } }
        /// <summary>
        /// The pressed color becomes the selection background brush, so the selected size is drawn
        /// on it.
        /// </summary>
        internal Color PageSizeListViewPressedColor { set { ((SfListView)this.Content).SelectionBackground = new SolidColorBrush(value); } }

        private void ApplyDynamicStyles()
        {
            PageSizeListViewBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey); 
            PageSizeListViewTextColor = SetDynamicColor(CalvaRo.FontTypeListViewTextColorResourceKey);
            PageSizeListViewHoverColor = SetDynamicColor(CalvaRo.FontTypeListViewHoverColorResourceKey);
            PageSizeListViewPressedColor = SetDynamicColor(CalvaRo.FontTypeListViewPressedColorResourceKey);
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
