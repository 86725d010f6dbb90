/*
 * Shows the custom stamp dropdown as a bordered list bound to customStampIcons, refilled through
 * UpdateCustomStampMenu whenever StampType, StampsData or the theme changes. The AddCustomStamp
 * toolbar item is disabled when the list holds exactly four items and enabled at any other count.
 * A tap either forwards the item to the bottom toolbar's Stamp item, when the overflow strip is
 * closed, or starts custom stamp placement directly and closes the Stamp submenu. Long-pressing a
 * stamp of type Custom removes it. DisposeItem detaches the three handlers the constructor
 * attached.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CustomStampListView : Border, IThemeElement
    {
        #region Fields
        /// <summary>
        /// Holds CustomStampDataModel items; every add or remove fires
        /// CustomStampItems_CollectionChanged, which re-evaluates AddCustomStamp.
        /// </summary>
        private ObservableCollection<object> customStampIcons = new ObservableCollection<object>();
        private bool isAddedInView;
        private CalvaRo viewer;
        #endregion
        #region Internal Properties
        /// <summary>
        /// Each setter rebuilds the menu immediately, so assigning both StampType and StampsData
        /// rebuilds it twice.
        /// </summary>
        internal StampType StampType { set { this.stampType = value; this.UpdateCustomStampMenu(); } }
        internal StampsData StampsData { set { this.stampsData = value; this.UpdateCustomStampMenu(); } }
        internal bool IsAddedInView { set { this.isAddedInView = value; } }
        internal StandardStamps CustomStampData { set { this.customStampData = value; } }
        internal bool CustomStamp { set { this.customStamp = value; } }
        /// <summary>
        /// Write-only alias that stores the viewer in the viewer field; the constructor sets it
        /// before anything reads viewer.
        /// </summary>
        private CalvaRo pdfViewer { set { this.viewer = value; } }
        #endregion
        #region Constructor
        public CustomStampListView(CalvaRo pdfViewer)
        {
            // Viewer and base are set first, so UpdateCustomStampMenu has both when it runs, which
            // happens before the list view is created and assigned as Content.
            this.pdfViewer = pdfViewer;
            this.pdfViewerBase = pdfViewer.pdfViewerBase;
            this.UpdateCustomStampMenu();
            SfListView setCustomStampsListView = new SfListView();
            setCustomStampsListView.Padding = 10;
            setCustomStampsListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            setCustomStampsListView.ItemTapped += CustomStampListView_ItemTapped;
            setCustomStampsListView.ItemLongPress += CustomStampListView_ItemLongPress;
            // From here on, every change to customStampIcons updates the AddCustomStamp toolbar
            // item.
            this.customStampIcons.CollectionChanged += CustomStampItems_CollectionChanged;            
            setCustomStampsListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            setCustomStampsListView.ItemSize = 40;
            setCustomStampsListView.ItemsSource = customStampIcons;
            setCustomStampsListView.HeightRequest = 150;
            setCustomStampsListView.ItemTemplate = DataTemplateHelper.GetListViewTemplate(CalvaRo.listViewTemplateKey);
            this.Content = setCustomStampsListView;
            // Lets a ThemeManager change on this view re-apply the list colors.
            this.PropertyChanged += CustomStampMenu_PropertyChanged;
            ApplyDynamicStyles();
        }
        #endregion
        #region Event
        /// <summary>
        /// The sender must be a Grid whose BindingContext is the stamp model. Removing the stamp
        /// fires CollectionChanged, which can re-enable AddCustomStamp.
        /// </summary>
        private void Grid_DeleteClicked(object sender, EventArgs e)
        {
            customStampIcons.Remove((sender as Grid).BindingContext as CustomStampDataModel);
        }
        #endregion
        #region Method
        private void CustomStampItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Finds AddCustomStamp on the bottom toolbar and checks whether the toolbar settings
            // list an entry with that key. With an entry, IsEnabled is set on the item itself;
            // without one, the change goes through ToolbarItemState. For example, adding a fourth
            // stamp disables the item, and removing one from four re-enables it.
            var toolbarItem = (ToolbarStripItemExt)this.pdfViewerBase.PdfViewer.BottomToolbarStack.FindChild("AddCustomStamp");
            var state = this.viewer.ToolbarSettings.ToolbarItems.Find(x => x.Key == "AddCustomStamp");
            if (this.customStampIcons.Count == 4)
            {
                if (state != null)
                {
                    toolbarItem.IsEnabled = false;
                }
                else
                    toolbarItem.ToolbarItemState.IsEnabled = false;
            }
            else
            {
                if (state != null)
                {
                    toolbarItem.IsEnabled = true;
                }
                else
                    toolbarItem.ToolbarItemState.IsEnabled = true;
            }
        }
        private async void CustomStampListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            try
            {
                var items = this.viewer.ToolbarStripItems;
                // Index 1 of the strip items is taken as the bottom toolbar, and its
                // IsOverflowOpened value picks the path below.
                var bottomToolbar = items[1] as ToolbarStripItemExt;
                var stripInnerLayout = bottomToolbar.LayoutContent as ToolbarStripInnerLayout;
                if (!(bool)stripInnerLayout.GetValue(StripInnerLayout.IsOverflowOpenedProperty))
                {                   
                    // With the overflow closed, the tapped item is handed to the bottom toolbar's
                    // Stamp item, which handles it through Invoke.
                    var stampItem = this.pdfViewerBase.PdfViewer.BottomToolbarStack.FindChild("Stamp") ;
                    if (stampItem != null)
                    {
                        await ((ToolbarStripItemExt)stampItem).Invoke(e.DataItem, new EventArgs());
                    }
                }
                else
                {
                    // With the overflow open, only a CustomStampDataModel starts a custom stamp
                    // interaction, passing whether the annotation toolbar is shown. Any other item
                    // is ignored, but the submenu still closes.
                    if (e.DataItem != null)
                    {
                        var customStampIcon = e.DataItem as CustomStampDataModel;
                        if (customStampIcon != null)
                            await this.pdfViewerBase.StartCustomStampInteraction(customStampIcon, this.pdfViewerBase.PdfViewer.ToolbarSettings.ShowAnnotationToolbar);
                    }
                    // The Stamp submenu's dropdown must be a CustomStampListView; its handlers are
                    // detached before IsOpened is cleared.
                    var openedSubmenu = this.viewer.BottomToolbarStack.FindChildByName("Stamp") as ToolbarStripSubmenuItemExt;
                    (openedSubmenu.DropDownView as CustomStampListView).DisposeItem();
                    openedSubmenu.IsOpened = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookups, casts or interaction is written to debug output and
                // swallowed, so the tap has no further effect.
                System.Diagnostics.Debug.WriteLine("Exception");
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
        void CustomStampMenu_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ThemeManager")
            {
                ApplyDynamicStyles();
            }
        }

        private void CustomStampListView_ItemLongPress(object sender, ItemLongPressEventArgs e)
        {
            // Only stamps of type Custom can be removed by long press; standard stamps stay in the
            // list.
            if (((e.DataItem as CustomStampDataModel)!= null) && ((e.DataItem as CustomStampDataModel).CustomStampType == CustomStampType.Custom))
            {
                customStampIcons.Remove(e.DataItem as CustomStampDataModel);
            }
        }
        #endregion
        /// <summary>
        /// Reverses the three subscriptions made in the constructor; the PropertyChanged handler
        /// stays attached.
        /// </summary>
        internal void DisposeItem()
        {
            ((SfListView)this.Content).ItemTapped -= CustomStampListView_ItemTapped;
            ((SfListView)this.Content).ItemLongPress -= CustomStampListView_ItemLongPress;
            this.customStampIcons.CollectionChanged -= CustomStampItems_CollectionChanged;
        }
        internal Color CustomStampListViewBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; } }
        /// <summary>
        /// Text color is stored as a resource keyed ListViewItemTextColor on the list rather than
        /// set on a control.
        /// </summary>
        internal Color CustomStampListViewTextColor { set { ((SfListView)this.Content).Resources["ListViewItemTextColor"] = value; } }
        private void ApplyDynamicStyles()
        {
            CustomStampListViewBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey);
            CustomStampListViewTextColor = SetDynamicColor(CalvaRo.dropdownListTextColorResourceKey);
        }

        /// <summary>
        /// Calls SetAppTheme with the new theme name, then rebuilds the menu items for it.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            SetAppTheme(newTheme);
            UpdateCustomStampMenu();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            SetAppTheme(newTheme);
            UpdateCustomStampMenu();
        }
    }
}
