/*
 * Shows a two-entry file menu in a list view, with localized open-with-password and save-PDF
 * labels, and reports any tap through its own ItemTapped event. The constructor sets the viewer
 * base first because both labels are looked up through its localization accessor.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FileOperationListView : ContentView, IThemeElement
    {
        #region Events
        /// <summary>
        /// Raised with a null sender and null arguments, so subscribers learn that a tap happened
        /// but not which entry was tapped.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        #endregion
        #region Constructor
        internal FileOperationListView(CalvaRo pdfviewer)
        {
            this.pdfViewerBase = pdfviewer.pdfViewerBase;
            this.listItems = new List<string>() { this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("OpenAsPassword"), this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("SavePdf")};
            this.InitializeComponent();
            ApplyDynamicStyles();
        }
        #endregion
        #region Private Methods
        void InitializeComponent()
        {
            SfListView fileOperationListView = new SfListView();
            fileOperationListView.HeightRequest = 80;
            fileOperationListView.ItemSize = 40;
            fileOperationListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            fileOperationListView.Padding = new Thickness(0, 13, 24, 24);
            fileOperationListView.ItemTapped += ItemClicked;
            fileOperationListView.ItemsSource = this.listItems;
            fileOperationListView.ItemTemplate = DataTemplateHelper.GetListViewTemplate(CalvaRo.listViewTemplateKey);
            this.Content = fileOperationListView;
        }
        /// <summary>
        /// Add the list items dynamically
        /// </summary>
        public void AddItems()
        {
            // Refills the same list instance that is already bound as ItemsSource, replacing both
            // labels with freshly localized text.
            this.listItems.Clear();
            this.listItems.Add(this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("OpenAsPassword"));
            this.listItems.Add(this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("SavePdf"));
        }
        void ItemClicked(object sender, EventArgs e)
        {
            // No subscriber is allowed; the null-conditional call then does nothing.
            this.ItemTapped?.Invoke(null, null);
        }
        #endregion 
        internal Color FileOperationListViewBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; } }
        internal Color FileOperationListViewTextColor { set { ((SfListView)this.Content).Resources["ListViewItemTextColor"] = value; } }
        private void ApplyDynamicStyles()
        {
            FileOperationListViewBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey);
            FileOperationListViewTextColor = SetDynamicColor(CalvaRo.dropdownListTextColorResourceKey);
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
