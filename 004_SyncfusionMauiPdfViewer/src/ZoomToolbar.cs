/*
 * Runs a single centered, non-scrolling strip of zoom items. Pressing the zoom-in item remembers
 * whichever item is selected, and releasing it selects that item again, so zoom-in does not take
 * the selection away. AddItems creates each item from its icon name and centers the frame of the
 * item that is last in the collection at that moment.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls.Shapes;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using ToolbarDirection = Syncfusion.Maui.PdfViewer.Helper.ToolbarDirection;

namespace Syncfusion.Maui.PdfViewer
{
    internal class ZoomToolbar : Toolbar
    {
        private CalvaRo pdfViewer;

        /// <summary>
        /// Item found selected when zoom-in was last pressed, or null if none was selected.
        /// </summary>
        private SfToolbarItem? selectedToolbarItem;

        private ToolbarItem? pdfViewerToolbarItem;

        internal ZoomToolbar(CalvaRo pdfviewer)
        {
            pdfViewer = pdfviewer;
            this.ScrollableToolbar!.IsScrollable = false;
            this.ScrollableToolbar!.Touch += ScrollableToolbar_Touch;
            this.ScrollableToolbar!.Tapped += ScrollableToolbar_Tapped;
            this.ScrollableToolbar!.Name = ToolbarNames.ScrollableToolbar;
            this.ScrollableToolbar!.HorizontalOptions = LayoutOptions.Center;
            this.ScrollableToolbar!.ScrollView.ShowHorizontalScrollBar = false;
        }

        private void ScrollableToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            if (e.Item != null && Items.Contains(e.Item))
            {
                if (e.Args.Action == PointerActions.Pressed)
                {
                    if (e.Item is ZoomInToolbarItem)
                    {
                        // FirstOrDefault gives null when nothing is selected, so the matching
                        // release reselects nothing.
                        this.selectedToolbarItem = this.ScrollableToolbar.ToolbarItemsCollection.FirstOrDefault(s => s.IsSelected == true);
                    }
                }
                else if (e.Args.Action == PointerActions.Released)
                {
                    if (this.ScrollableToolbar.ToolbarItemsCollection is not null && e.Item is ZoomInToolbarItem && e.Args.Action == PointerActions.Released)
                    {
                        // The lookup confirms the remembered item is still in the collection; if
                        // it was removed in between, nothing is reselected.
                        var previousItem = this.ScrollableToolbar.ToolbarItemsCollection.FirstOrDefault(s => s == this.selectedToolbarItem);
                        if (previousItem != null)
                        {
                            previousItem.IsSelected = true;
                        }
                    }
                }
            }
        }

        internal void AddItems(Dictionary<string, (string,string)> ToolbarIconsItems)
        {
            foreach (var item in ToolbarIconsItems)
            {
                CreateItems(item.Value.Item1);
                // After each creation, the item last in the collection is centered. With three
                // entries, each newly last item is centered in turn.
                if (this.ScrollableToolbar.ToolbarItemsCollection is not null && this.ScrollableToolbar.ToolbarItemsCollection.Count > 0)
                {
                    ScrollableToolbar.ToolbarItemsCollection[ScrollableToolbar.ToolbarItemsCollection.Count - 1].FrameProperties!.HorizontalOptions = LayoutOptions.Center;
                }
            }
        }

        private void ScrollableToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
        }

        internal override void ChangeVisibility(bool isVisible)
        {
            // Only the scrollable strip is toggled, since it is the one this toolbar configures.
            this.ScrollableToolbar!.IsVisible = isVisible;
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // The index is ignored, and items are appended.
            ScrollableToolbar!.Items.Add(toolbarItem);
        }
    }
}
