/*
 * Shows the sticky note icon dropdown with seven fixed icon names and starts sticky note
 * annotation mode with the tapped icon. When the bottom strip's overflow is closed, the tap goes
 * to the bottom toolbar's StickyNote item. When it is open, the view selects the item itself,
 * swaps the StickyNote toolbar icon, records the icon on the viewer base, starts the mode and
 * closes its submenu. previousSelectedIcon tells whether an earlier highlight must be cleared
 * first.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maui.Graphics;
using System.Windows.Input;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StickyNoteIconListView : ContentView, IThemeElement
    {
        #region Fields
        /// <summary>
        /// These fixed, unlocalized names serve as display text, as the key passed to FromString
        /// for the icon image, and as the value stored in CurrentSelectedIcon.
        /// </summary>
        private List<string> stickyNoteIcons = new List<string>() { "Comment", "Note", "Help", "NewParagraph", "Paragraph", "Insert", "Key" };
        /// <summary>
        /// Null until the first selection on the overflow path; after that, only whether it is null
        /// is checked.
        /// </summary>
        private string previousSelectedIcon;
        private bool isAddedInView;
        #endregion
        #region Internal Properties
        internal bool IsAddedInView { set { this.isAddedInView = value; } }
        #endregion
        #region Constructor
        internal StickyNoteIconListView(CalvaRo pdfviewer)
        {
            this.pdfViewerBase = pdfviewer.pdfViewerBase;
            this.InitializeComponent();
            this.PropertyChanged += StickyNoteIconListView_PropertyChanged;
            ApplyDynamicStyles();
        }

        private void StickyNoteIconListView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ThemeManager")
            {
                ApplyDynamicStyles();
            }
        }

        #endregion
        #region Private Methods
        private void InitializeComponent()
        {
            SfListView stickyNoteIconListView = new SfListView();
            stickyNoteIconListView.Padding = new Thickness(0, 13, 0, 13);
            stickyNoteIconListView.ItemSize = 40;
            stickyNoteIconListView.SelectionMode = ListViewSelectionMode.SingleDeselect;
            stickyNoteIconListView.ItemTapped += SfListView_ItemTapped;
            stickyNoteIconListView.ItemsSource = stickyNoteIcons;
            stickyNoteIconListView.ItemTemplate = DataTemplateHelper.GetListViewTemplate(CalvaRo.listViewTemplateKey);
            this.Content = stickyNoteIconListView;
        }
        async void SfListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            try
            {
                var items = this.pdfViewerBase.PdfViewer.ToolbarStripItems;

                // Index 1 of the strip items is taken as the bottom toolbar, and its
                // IsOverflowOpened value picks the path below.
                var bottomToolbar = items[1] as ToolbarStripItemExt;
                var stripInnerLayout = bottomToolbar.LayoutContent as ToolbarStripInnerLayout;
                if (!(bool)stripInnerLayout.GetValue(StripInnerLayout.IsOverflowOpenedProperty))
                { 
                    // With the overflow closed, the item is forwarded to the bottom toolbar's
                    // StickyNote item through Invoke.
                    var stampItem = this.pdfViewerBase.PdfViewer.BottomToolbarStack.FindChild("StickyNote");
                    if (stampItem != null)
                    {
                       
                        await ((ToolbarStripItemExt)stampItem).Invoke(e.DataItem, new EventArgs());
                    }
                }
                else
                {
                    if (e.DataItem != null)
                    {
                        // The old highlight is cleared only once a previous icon exists, then the
                        // tapped item becomes the selection.
                        if (previousSelectedIcon != null)
                        {
                            DisappearHighlight();
                        }
                        ((SfListView)this.Content).SelectedItem = e.DataItem;
                        previousSelectedIcon = e.DataItem.ToString();
                        var stickyNote = this.pdfViewerBase.PdfViewer.ToolbarStack.FindChild("StickyNote");
                        // Looks up the icon image through FromString and the icon resource
                        // manager, then sets it on the StickyNote item in ToolbarStack so the
                        // toolbar shows the chosen icon.
                        stickyNote.SetValue(ToolbarStripSubmenuItemExt.IconProperty, DataTemplateHelper.GetIconWithOrgColor(Icons.Resource.ResourceManager, FromString(e.DataItem.ToString()), "#23000000"));
                        // Recorded on the viewer base before the annotation mode starts.
                        this.pdfViewerBase.CurrentSelectedIcon = e.DataItem.ToString();
                        await this.pdfViewerBase.PdfViewer.StartStickyNoteAnnotationMode();
                    }
                    // The StickyNote item's dropdown must be a StickyNoteIconListView; DisposeItem
                    // is called on it before IsOpened is cleared, and this runs even when no item
                    // was tapped.
                    var stampItem = this.pdfViewerBase.PdfViewer.ToolbarStack.FindChild("StickyNote");
                    (((ToolbarStripSubmenuItemExt)stampItem).DropDownView as StickyNoteIconListView).DisposeItem();
                    ((ToolbarStripSubmenuItemExt)stampItem).IsOpened = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are written to debug output and the tap is dropped.
                System.Diagnostics.Debug.WriteLine("Exception");
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Disappear the highlight in items
        /// </summary>
        internal void DisappearHighlight()
        {
            // Restores item text color from the dropdown text resource through GetTextColor; the
            // selection background is left as it is.
            StickyNoteIconListViewTextColor = GetTextColor(CalvaRo.dropdownListTextColorResourceKey);
        }
        internal Color StickyNoteIconListViewBackgroundColor { set { ((SfListView)this.Content).BackgroundColor = value; } }
        internal Color StickyNoteIconListViewTextColor { set { ((SfListView)this.Content).Resources["ListViewItemTextColor"] = value; } }
        internal Color StickyNoteIconListViewHoverColor { set { ((SfListView)this.Content).Resources["ListViewItemHoverColor"] = value; } }
        internal Color StickyNoteIconListViewPressedColor { set { ((SfListView)this.Content).SelectionBackground = new SolidColorBrush(value); } }

        private void ApplyDynamicStyles()
        {
            StickyNoteIconListViewBackgroundColor = SetDynamicColor(CalvaRo.dropdownListBackgroundColorResourceKey);
            StickyNoteIconListViewTextColor = SetDynamicColor(CalvaRo.dropdownListTextColorResourceKey);
            StickyNoteIconListViewHoverColor = SetDynamicColor(CalvaRo.dropdownListHoverColorResourceKey);
            StickyNoteIconListViewPressedColor = SetDynamicColor(CalvaRo.dropdownListPressedColorResourceKey);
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
#endregion
