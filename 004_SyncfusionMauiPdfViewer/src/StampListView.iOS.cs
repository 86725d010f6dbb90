/*
 * Shows the standard stamp dropdown bound to stampIcons, whose entries come from UpdateStampMenu
 * using StampType and StampsData. When the bottom strip's overflow is closed, a tap is forwarded
 * to the toolbar's Stamp item. When the overflow is open, the localized label is mapped back to
 * one of three standard stamp names, a standard stamp interaction starts, and the Stamp submenu
 * closes. Theme callbacks switch the app theme and rebuild the items, while ThemeManager changes
 * re-apply the list colors.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StampListView : Border , IThemeElement
    {
        #region Fields
        /// <summary>
        /// Bound as ItemsSource. As a plain List, it raises no change notifications to the list
        /// view.
        /// </summary>
        private List<string> stampIcons = new List<string>();
        private bool isAddedInView;
        private CalvaRo viewer;
        #endregion
        #region Internal Properties
        /// <summary>
        /// Each setter rebuilds the menu immediately, so setting both rebuilds it twice.
        /// </summary>
        internal StampType StampType { set { this.stampType = value; this.UpdateStampMenu(); } }
        internal StampsData StampsData { set { this.stampsData = value; this.UpdateStampMenu(); } }
        internal bool IsAddedInView { set { this.isAddedInView = value; } }
        /// <summary>
        /// Write-only alias that stores the viewer in the viewer field used by the tap handler.
        /// </summary>
        private CalvaRo pdfViewer { set { this.viewer = value; } }

        #endregion
        #region Constructor
        public StampListView(CalvaRo pdfViewer)
        {
            // Viewer and base are set before UpdateStampMenu runs, and the list view is built
            // afterwards.
            this.pdfViewer = pdfViewer;
            this.pdfViewerBase = pdfViewer.pdfViewerBase;
            this.UpdateStampMenu();
            SfListView standardStampsListView = new SfListView();
            standardStampsListView.Padding = new Thickness(0,13,0,13);
            standardStampsListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            standardStampsListView.ItemTapped += StandardStampsListView_ItemTapped;
            standardStampsListView.ItemSize = 40;
            standardStampsListView.ItemsSource = stampIcons;
            standardStampsListView.ItemTemplate = DataTemplateHelper.GetListViewTemplate(CalvaRo.listViewTemplateKey);
            this.Content = standardStampsListView;
            this.PropertyChanged += StandardStampMenu_PropertyChanged;                      
            ApplyDynamicStyles();
        }
        #endregion
        #region Methods
        private async void StandardStampsListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            try
            {
                var items = this.viewer.ToolbarStripItems;

                // Index 1 of the strip items is taken as the bottom toolbar, and its
                // IsOverflowOpened value picks the path below.
                var bottomToolbar = items[1] as ToolbarStripItemExt;
                var stripInnerLayout = bottomToolbar.LayoutContent as ToolbarStripInnerLayout;
                if(!(bool)stripInnerLayout.GetValue(StripInnerLayout.IsOverflowOpenedProperty))
                { 
                    // With the overflow closed, the item is forwarded to the Stamp item found in
                    // ToolbarStack through Invoke.
                    var stampItem = this.viewer.ToolbarStack.FindChild("Stamp");
                    if (stampItem != null)
                    {
                        await ((ToolbarStripItemExt)stampItem).Invoke(e.DataItem, new EventArgs());
                    }
                }
                else
                {
                    if (e.DataItem != null)
                    {
                        // Compares the tapped text with each localized label to recover the
                        // invariant stamp name; for example, the localized Approved label gives
                        // "Approved". Any other text leaves stampItem empty, and no stamp starts.
                        var stampItem = "";
                        if (e.DataItem.ToString() == pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("Approved"))
                            stampItem = "Approved";
                        else if (e.DataItem.ToString() == pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("Confidential"))
                            stampItem = "Confidential";
                        else if (e.DataItem.ToString() == pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("AsIs"))
                            stampItem = "AsIs";
                        if (!string.IsNullOrEmpty(stampItem))
                        {
                            await this.pdfViewerBase.StartStandardStampInteraction(stampItem, this.pdfViewerBase.PdfViewer.ToolbarSettings.ShowAnnotationToolbar);
                        }
                    }
                    // The submenu closes whether or not a stamp started; its dropdown must be a
                    // StampListView.
                    var openedSubmenu = this.viewer.BottomToolbarStack.FindChildByName("Stamp") as ToolbarStripSubmenuItemExt;
                    (openedSubmenu.DropDownView as StampListView).DisposeItem();
                    openedSubmenu.IsOpened = false;
                }
            }
            catch (Exception ex)
            {

            }
        }
        void StandardStampMenu_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ThemeManager")
            {
                ApplyDynamicStyles();
            }
        }

        #endregion
        internal void DisposeItem()
        {
        }

        internal Color StampListViewBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; }}
        internal Color StampListViewMouseHoverColor{ set { ((SfListView)this.Content).Resources["ListViewItemHoverColor"] = value; } }
        internal Color StampListViewPressedColor { set { ((SfListView)this.Content).SelectionBackground = new SolidColorBrush(value); } }
        /// <summary>
        /// Sets background, hover and pressed colors only; item text color is not assigned here.
        /// </summary>
        private void ApplyDynamicStyles()
        {
            StampListViewBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey);
            StampListViewMouseHoverColor = SetDynamicColor(CalvaRo.dropdownListHoverColorResourceKey);
            StampListViewPressedColor = SetDynamicColor(CalvaRo.dropdownListPressedColorResourceKey);
        }

        /// <summary>
        /// Calls SetAppTheme with the new theme name, then rebuilds the stamp items.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            SetAppTheme(newTheme);
            UpdateStampMenu();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            SetAppTheme(newTheme);
            UpdateStampMenu();
        }
    }
}
