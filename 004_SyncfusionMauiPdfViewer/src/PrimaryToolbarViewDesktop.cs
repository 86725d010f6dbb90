/*
 * Lays out the desktop primary toolbar for a CalvaRo instance and keeps undo, redo and tool
 * selection in step with the viewer. AddItems walks a key-to-text dictionary once: it records
 * label texts, builds the undo and redo items itself, fetches the other items with GetView and
 * routes them through write-only properties that append to LeadingView, CenterView, BottomToolbar
 * or TrailingView. After construction, the viewer's PropertyChanged drives enablement of undo and
 * redo from their counts and clears the select and eraser selection when annotation mode returns
 * to None. The disable and enable methods switch the whole bottom strip at once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PrimaryToolbarViewDesktop : Toolbar
    {
        #region Fields

        /// <summary>
        /// Source of undo and redo counts, page and zoom state; its PropertyChanged is subscribed
        /// in the constructor.
        /// </summary>
        private CalvaRo? pdfViewer = null;

        #region Internal Variables

        /// <summary>
        /// Undo and redo labels: set by Icon_PropertyChanged when an item's Text differs from the
        /// viewer's own text, and applied again whenever the matching count becomes non-zero.
        /// </summary>
        private string undoText = string.Empty;
        private string redoText = string.Empty;
        private string previousPageText = string.Empty;
        private string nextPageText = string.Empty;
        private string pageNumberEntryText = string.Empty;
        private string pageCountText = string.Empty;
        private string zoomModeText = string.Empty;
        private string annotationsText = string.Empty;
        private string printText = string.Empty;
        private string outlineText = string.Empty;
        private string searchText = string.Empty;
        private string pageLayoutModeText = string.Empty;

        #endregion

        #region private Fields

        /// <summary>
        /// Kept so that viewer property changes can reach these items after placement; each stays
        /// null until created or assigned.
        /// </summary>
        SfToolbarItem? undoView;
        SfToolbarItem? redoView;
        SfToolbarItem? selectView;
        SfToolbarItem? eraserView;

        #endregion

        #endregion

        #region Properties

        #region Internal Properties

        /// <summary>
        /// Each set appends the item to BottomToolbar and keeps it for later enable updates;
        /// setting twice adds a second item rather than replacing the first.
        /// </summary>
        internal SfToolbarItem UndoView
        {
            set
            {
                this.BottomToolbar.Add(value);
                this.undoView = value;
            }
        }

        internal SfToolbarItem RedoView
        {
            set
            {
                this.BottomToolbar.Add(value);
                this.redoView = value;
            }
        }

        /// <summary>
        /// The page navigation arrows are appended to CenterView in the order they are set.
        /// </summary>
        internal View PreviousPage
        {
            set
            {
                this.CenterView.Add(value);
            }
        }

        internal View NextPage
        {
            set
            {
                this.CenterView.Add(value);
            }
        }


        /// <summary>
        /// Search, bookmark and page-layout items stack in LeadingView in the order they are set.
        /// </summary>
        internal View Search
        {
            set
            {
                this.LeadingView.Add(value);
            }
        }

        internal View Bookmark
        {
            set
            {
                this.LeadingView.Add(value);
            }
        }

        internal View PageViewMode
        {
            set
            {
                this.LeadingView.Add(value);
            }
        }

        internal View AnnotationIcon
        {
            set
            {
                this.BottomToolbar.Add(value);
            }
        }

        /// <summary>
        /// Print and both zoom buttons are appended to TrailingView.
        /// </summary>
        internal View Print
        {
            set
            {
                this.TrailingView.Add(value);
            }
        }

        internal View ZoomIn
        {
            set
            {
                this.TrailingView.Add(value);
            }
        }

        internal View ZoomOut
        {
            set
            {
                this.TrailingView.Add(value);
            }
        }


        /// <summary>
        /// Set from outside this class; AddItems never assigns select or eraser, so the
        /// annotation-mode reset acts only once both have been set.
        /// </summary>
        internal SfToolbarItem SelectView
        {
            set
            {
                this.BottomToolbar.Add(value);
                this.selectView = value;
            }
        }

        internal SfToolbarItem EraserView
        {
            set
            {
                this.BottomToolbar.Add(value);
                this.eraserView = value;
            }
        }

        #endregion

        #endregion

        #region Constructor
        internal PrimaryToolbarViewDesktop(CalvaRo pdfviewer)
        {
            this.pdfViewer = pdfviewer;
            // With this subscription, each later change of the counts or mode updates the items
            // without an explicit call.
            this.pdfViewer.PropertyChanged += Pdfviewer_PropertyChanged;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Dispatches on bindable property names. A count going from 0 to 2 enables the item and
        /// reapplies its stored label; a count of 0 only disables it and leaves the label
        /// unchanged.
        /// </summary>
        private void Pdfviewer_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.pdfViewer != null)
            {

                if (e.PropertyName == CalvaRo.UndoCountProperty.PropertyName)
                {
                    if (this.pdfViewer.UndoCount != 0)
                    {
                        if (this.undoView != null)
                        {
                            this.undoView.Text = undoText;
                            this.undoView.IsEnabled = true;
                        }
                    }
                    else
                    {
                        if (this.undoView != null)
                            this.undoView.IsEnabled = false;
                    }
                }

                else if (e.PropertyName == CalvaRo.RedoCountProperty.PropertyName)
                {
                    if (this.pdfViewer.RedoCount != 0)
                    {
                        if (this.redoView != null)
                        {
                            this.redoView.Text = redoText;
                            this.redoView.IsEnabled = true;
                        }
                    }
                    else
                    {
                        if (this.redoView != null)
                            this.redoView.IsEnabled = false;
                    }
                }
                else if (e.PropertyName == CalvaRo.AnnotationModeProperty.PropertyName)
                {
                    // Both select and eraser must exist; when the mode drops to None neither stays
                    // highlighted.
                    if (this.pdfViewer.AnnotationMode == AnnotationMode.None && this.selectView != null && this.eraserView != null)
                    {
                        this.selectView.IsSelected = false;
                        this.eraserView.IsSelected = false;
                    }
                }
            }
        }

        internal void UpdatePageEntry()
        {
        }

        internal void DisposeItem()
        {
        }

        /// <summary>
        /// One pass per key: the text is captured first, then the item is built, so a key's label
        /// is stored before its item exists. For Undo_Id and Redo_Id the value is a flag and only
        /// the exact string "True" creates the item; for other keys it is label text.
        /// </summary>
        internal void AddItems(Dictionary<string, string> ToolbarIconsItems, bool isLeadingItems, bool isTrailing)
        {
            bool undo = false, redo = false;
            SfToolbarItem? toolbarItem;
            foreach (KeyValuePair<string, string> keyValuePair in ToolbarIconsItems)
            {
                var value = keyValuePair.Value.ToString();
                var key = keyValuePair.Key.ToString();
                if (key.Equals("Undo_Id"))
                    undo = value.Equals("True");
                if (key.Equals("Redo_Id"))
                    redo = value.Equals("True");

                if (key.Equals("Page_Up_Id"))
                    previousPageText = value;
                if (key.Equals("Page_Down_Id"))
                    nextPageText = value;
                if (key.Equals("Page_No_Id"))
                    pageNumberEntryText = value;
                if (key.Equals("Page_Count_Id"))
                    pageCountText = value;
                if (key.Equals("Annotation_Id"))
                    annotationsText = value;
                if (key.Equals("Print_Document_Id"))
                    printText = value;
                // The bookmark label is the given text plus "/Bookmarks", e.g. "Outline" gives
                // "Outline/Bookmarks".
                if (key.Equals("Navigation_Id"))
                    outlineText = value + "/" + "Bookmarks";
                if (key.Equals("Search_Id"))
                    searchText = value;
                if (key.Equals("PageViewMode_Id"))
                    pageLayoutModeText = value;

                if (key.Equals("Undo_Id"))
                {
                    if (undo)
                    {
                        // Undo is built here rather than fetched with GetView; its label starts
                        // from undoText, and its enablement follows the current UndoCount, so with
                        // no viewer it starts disabled.
                        this.undoView = new SfToolbarItem
                        {
                            Key = keyValuePair.Key.ToString(),
                        };
                        this.undoView.PropertyChanged += Icon_PropertyChanged;
                        this.undoView.Text = undoText;
                        if (this.pdfViewer != null && this.pdfViewer.UndoCount != 0)
                        {
                            this.undoView.IsEnabled = true;
                        }
                        else
                        {
                            this.undoView.IsEnabled = false;
                        }
                        // Placed only when isLeadingItems is true, at index 4 of BottomToolbar;
                        // otherwise the item is created and tracked but not added to any
                        // container.
                        if (isLeadingItems)
                            this.BottomToolbar.Insert(this.undoView, 4);
                    }
                }
                if (key.Equals("Redo_Id"))
                {
                    if (redo)
                    {
                        this.redoView = new SfToolbarItem
                        {
                            Key = keyValuePair.Key.ToString(),
                        };
                        this.redoView.PropertyChanged += Icon_PropertyChanged;
                        this.redoView.Text = redoText;
                        if (this.pdfViewer != null && this.pdfViewer.RedoCount != 0)
                        {
                            this.redoView.IsEnabled = true;
                        }
                        else
                        {
                            this.redoView.IsEnabled = false;
                        }
                        // Redo goes to index 5, one past undo, so the pair sits side by side when
                        // undo has been inserted first.
                        if (isLeadingItems)
                            this.BottomToolbar.Insert(this.redoView, 5);
                    }
                }
                if (key.Equals("Page_Up_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        if (this.pdfViewer != null)
                        {
                            // Previous is enabled only past the first page, i.e. when the index is
                            // above 0.
                            toolbarItem.IsEnabled = pdfViewer.CurrentIndex > 0;
                        }
                        this.PreviousPage = toolbarItem;
                    }
                }
                if (key.Equals("Page_Down_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        if (this.pdfViewer != null)
                        {
                            // Next is enabled only before the last page, e.g. with 10 pages it is
                            // disabled at index 9.
                            toolbarItem.IsEnabled = pdfViewer.CurrentIndex < pdfViewer.PageCount - 1;
                        }
                        this.NextPage = toolbarItem;
                    }
                }
                if (key.Equals("Page_No_Id"))
                {
                    if (this.pdfViewer != null)
                    {
                        // A new page entry border is created, and both its entry text and the
                        // viewer's PageNumberEntryText get PageJumpLabelText formatted with the
                        // current page number and the page count, e.g. a format of "{0} of {1}" on
                        // page 3 of 12 gives "3 of 12".
                        this.pdfViewer.PageEntryBorder = new PageEntryBorder();
                        int currentPageNumber = pdfViewer.CurrentPageNumber;
                        int count = this.pdfViewer.PageCount;
                        this.pdfViewer.PageEntryBorder.PageEntry.PageNumberEntryText = this.pdfViewer.PageNumberEntryText = string.Format(this.pdfViewer.PageJumpLabelText, currentPageNumber, count);
                    }
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                        AddItemInToolbar((ToolbarItem)toolbarItem, -1);
                }
                if (key.Equals("Search_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.Search = toolbarItem;
                    }
                }
                if (key.Equals("Navigation_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.Bookmark = toolbarItem;
                    }
                }
                if (key.Equals("PageViewMode_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.PageViewMode = toolbarItem;
                    }
                }
                if (key.Equals("Annotation_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.AnnotationIcon = toolbarItem;
                    }
                }
                if (key.Equals("Print_Document_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.Print = toolbarItem;
                    }
                }
                if (key.Equals("Zoom_In_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        if (this.pdfViewer != null)
                        {
                            // Zoom in is disabled exactly at the maximum percentage; any other
                            // zoom leaves it enabled.
                            toolbarItem.IsEnabled = pdfViewer.ZoomPercentage != Constants.MaximumMinMaxValue;
                        }
                        this.ZoomIn = toolbarItem;
                    }
                }
                if (key.Equals("Zoom_Out_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        if (this.pdfViewer != null)
                        {
                            // Zoom out is disabled exactly at the minimum percentage; any other
                            // zoom leaves it enabled.
                            toolbarItem.IsEnabled = pdfViewer.ZoomPercentage != Constants.MinimumMinMaxValue;
                        }
                        this.ZoomOut = toolbarItem;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on Text and BackgroundColor changes of the undo and redo items; a Text that differs
        /// from the viewer's UndoText or RedoText is stored, so later enablement restores it.
        /// </summary>
        private void Icon_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.pdfViewer != null && sender is SfToolbarItem item)
            {
                if (e.PropertyName == SfToolbarItem.TextProperty.PropertyName
                    || e.PropertyName == SfToolbarItem.BackgroundColorProperty.PropertyName)
                {
                    switch (item.Key)
                    {
                        case "Undo_Id":
                            if (item.Text != this.pdfViewer.UndoText)
                            {
                                this.undoText = item.Text;
                            }

                            break;
                        case "Redo_Id":
                            if (item.Text != this.pdfViewer.RedoText)
                            {
                                this.redoText = item.Text;
                            }

                            break;
                    }
                }
            }
        }

        internal void UnfocusPageEntry()
        {
        }

        /// <summary>
        /// The tracked items are disabled by name even when they are not in BottomToolbar, e.g.
        /// undo built with isLeadingItems false; then every ToolbarItem in BottomToolbar is
        /// disabled.
        /// </summary>
        internal void DisablePrimaryToolbarIcons()
        {
            if (undoView != null)
                undoView.IsEnabled = false;
            if (redoView != null)
                redoView.IsEnabled = false;

            if (selectView != null)
                selectView.IsEnabled = false;
            if (eraserView != null)
                eraserView.IsEnabled = false;
            foreach (var view in this.BottomToolbar)
            {
                if (view is ToolbarItem icon)
                    icon.IsEnabled = false;
            }
        }

        /// <summary>
        /// Undo and redo follow their counts when a viewer is present; after that the loop sets
        /// IsEnabled to true on each ToolbarItem found in BottomToolbar.
        /// </summary>
        internal void EnablePrimaryToolbarIcons()
        {
            if (this.pdfViewer is not null)
            {
                if (this.undoView is not null)
                    undoView.IsEnabled = this.pdfViewer.UndoCount > 0;

                if (this.redoView is not null)
                    redoView.IsEnabled = this.pdfViewer.RedoCount > 0;
            }
            foreach (var view in this.BottomToolbar)
            {
                if (view is ToolbarItem icon)
                    icon.IsEnabled = true;
            }
        }

        #endregion

        #region Event
        private void PageEntry_Completed(object? sender, EventArgs e)
        {
            // Completing the page entry jumps to the typed page through GoToEnteredPage.
            this.GoToEnteredPage();
        }

        private void PageEntry_TextChanged(object? sender, TextChangedEventArgs e)
        {

        }

        private void TopToolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            
        }

        private void TopToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            
        }

        private void TopToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            // Forwards the tapped item's key to RunItem.
            this.RunItem(e.Item.Key);
        }

        private void SearchDialog_NoMatchesFound(object? sender, EventArgs e)
        {

        }
        #endregion

        #region Override

        internal override void ChangeVisibility(bool isVisible)
        {
            // The top padding is set to the annotation view height before ShowView, on both show
            // and hide.
            this.LayoutRoot.Padding = new Thickness(0, Constants.AnnotationViewDefaultHeight, 0, 0);
            ShowView();
            this.IsVisible = isVisible;
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // -1 is turned into the current count, so it appends; any other index inserts into
            // CenterView at that position.
            this.CenterView.Insert(toolbarItem, i == -1 ? this.CenterView.Count : i);
        }

        #endregion
    }
}
