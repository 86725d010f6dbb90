/*
 * Builds the top toolbar from two centered, non-scrolling strips. The fixed strip holds the zoom
 * item and the scrollable strip holds the select and eraser items, while undo and redo items are
 * created and kept in fields. Both strips report touches and taps to this view. The scrollable
 * strip also reports long presses, which show a tooltip and, for the more-options icon, first
 * disable every top icon. EnableTopToolbarIcons and DisableTopToolbarIcons flip IsEnabled across
 * both strips, and DisposeItem clears the strips and detaches the handlers, including the one on
 * the viewer.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.PdfViewer.Helper;
using System.Collections.Generic;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using System.ComponentModel;
using Syncfusion.Maui.Core.Internals;
using Microsoft.Maui.Controls.Shapes;
using Color = Microsoft.Maui.Graphics.Color;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TopToolbarView : Toolbar
    {
        private CalvaRo pdfViewer;

        private SfToolbarItem? undoView;

        private SfToolbarItem? redoView;

        private SfToolbarItem? selectView;

        private SfToolbarItem? eraserView;

        private ToolbarItem? zoomView;

        /// <summary>
        /// These write-only setters replace the stored item references without moving any item into
        /// or out of a strip.
        /// </summary>
        internal SfToolbarItem UndoView
        {
            set
            {
                undoView = value;
            }
        }

        internal SfToolbarItem RedoView
        {
            set
            {
                redoView = value;
            }
        }

        internal SfToolbarItem SelectView
        {
            set
            {
                selectView = value;
            }
        }

        internal SfToolbarItem EraserView
        {
            set
            {
                eraserView = value;
            }
        }

        internal ToolbarItem ZoomView
        {
            set
            {
                zoomView = value;
            }
        }

        internal TopToolbarView(CalvaRo pdfviewer)
        {
            pdfViewer = pdfviewer;

            this.zoomView = new ZoomToolbarItem(pdfViewer);
            this.undoView = new UndoToolbarItem(pdfViewer);
            this.redoView = new RedoToolbarItem(pdfViewer);
            this.selectView = new SelectToolbarItem(pdfViewer);
            this.eraserView = new EraserToolbarItem(pdfViewer);

            this.ScrollableToolbar!.IsScrollable = false;
            this.ScrollableToolbar!.ToolbarScrollMode = ToolbarScrollMode.Scrollable;
            this.ScrollableToolbar!.Name = ToolbarNames.ScrollableToolbar;

            this.ScrollableToolbar!.HorizontalOptions = LayoutOptions.Center;
            this.ScrollableToolbar!.ScrollView.ShowHorizontalScrollBar = false;
            this.ScrollableToolbar!.Touch += TopToolbar_Touch;
            this.ScrollableToolbar!.Tapped += TopToolbar_Tapped;
            this.ScrollableToolbar!.LongPressed += TopToolbar_LongPressed;

            this.FixedToolbar!.IsScrollable = false;
            this.FixedToolbar!.ToolbarScrollMode = ToolbarScrollMode.Center;
            // The fixed strip here is named FixedToolbar2, which differs from the FixedToolbar
            // name the text-markup view gives its fixed strip.
            this.FixedToolbar!.Name = ToolbarNames.FixedToolbar2;

            this.FixedToolbar!.HorizontalOptions = LayoutOptions.Center;
            this.FixedToolbar!.ScrollView.ShowHorizontalScrollBar = false;
            this.FixedToolbar!.Touch += TopToolbar_Touch;
            this.FixedToolbar!.Tapped += TopToolbar_Tapped;

            // Zoom sits alone in the fixed strip. Select and eraser go to the scrollable strip,
            // where AddItemInToolbar can insert further items around them.
            this.FixedToolbar!.Items.Add(this.zoomView);
            this.ScrollableToolbar!.Items.Add(this.selectView);
            this.ScrollableToolbar!.Items.Add(this.eraserView);
            this.ODDItemsCount = 0;
            this.PropertyChanged += Toolbar_PropertyChanged;
            pdfViewer.ToolbarStripPropertyChanged += PdfViewer_ToolbarStripPropertyChanged;
        }

        internal void DisposeItem()
        {
            this.ScrollableToolbar!.Items.Clear();
            this.FixedToolbar!.Items.Clear();
            this.OverlayToolbar!.Items.Clear();
            // Handlers are removed after the item lists are cleared. Removing the overlay strip's
            // Touch handler has no effect when it was never added, as for any unsubscribed
            // delegate in C#.
            if (this.ScrollableToolbar != null)
            {
                this.ScrollableToolbar.Touch -= TopToolbar_Touch;
                this.ScrollableToolbar.Tapped -= TopToolbar_Tapped;
                this.ScrollableToolbar.LongPressed -= TopToolbar_LongPressed;
            }

            if (this.FixedToolbar != null)
            {
                this.FixedToolbar.Touch -= TopToolbar_Touch;
                this.FixedToolbar.Tapped -= TopToolbar_Tapped;
            }

            if (this.OverlayToolbar != null)
            {
                this.OverlayToolbar.Touch -= TopToolbar_Touch;
            }

            this.PropertyChanged -= Toolbar_PropertyChanged;
            // Detaching from the viewer's event removes the viewer's reference to this view
            // through that handler.
            pdfViewer.ToolbarStripPropertyChanged -= PdfViewer_ToolbarStripPropertyChanged;
        }

        internal void AddItems(Dictionary<string, string> ToolbarIconsItems, bool isLeadingItems)
        {
            foreach (var item in ToolbarIconsItems)
            {
                // Keys are ignored. Each icon name is passed with the leading flag, in the
                // dictionary's enumeration order.
                CreateItems(item.Value, isLeadingItems);
            }
        }

        private void Icon_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is SfToolbarItem item)
            {
                // Both values are rewritten when either differs from the viewer's settings.
                // Example: a settings size of 16, an item size of 14 and equal colors cause an
                // update and a redraw. A later change raised by these assignments or by UpdateIcon
                // finds 16 and 16, so the handler stops there.
                if (this.pdfViewer.ToolbarSettings.ToolbarItemHighlightColor != item.HighlightColor ||
                    this.pdfViewer.ToolbarSettings.ToolbarItemIconTextSize != item.IconTextSize)
                {
                    item.HighlightColor = this.pdfViewer.ToolbarSettings.ToolbarItemHighlightColor;
                    item.IconTextSize = this.pdfViewer.ToolbarSettings.ToolbarItemIconTextSize;
                    item.UpdateIcon();
                }
            }
        }

        public void DisableTopToolbarIcons()
        {
            // Items whose Item is null are skipped. The overlay strip is not touched, so its items
            // keep their state.
            if (this.ScrollableToolbar!.ToolbarItemsCollection != null)
            {
                foreach (var item in ScrollableToolbar.ToolbarItemsCollection)
                {
                    if (item.Item != null)
                    {
                        item.Item.IsEnabled = false;
                    }
                }
            }

            if (this.FixedToolbar!.ToolbarItemsCollection != null)
            {
                foreach (var item in FixedToolbar.ToolbarItemsCollection)
                {
                    if (item.Item != null)
                    {
                        item.Item.IsEnabled = false;
                    }
                }
            }
        }

        public void EnableTopToolbarIcons()
        {
            // Mirrors DisableTopToolbarIcons over the same strips and null checks, setting
            // IsEnabled back to true.
            if (this.ScrollableToolbar!.ToolbarItemsCollection != null)
            {
                foreach (var item in ScrollableToolbar.ToolbarItemsCollection)
                {
                    if (item.Item != null)
                    {
                        item.Item.IsEnabled = true;
                    }
                }
            }

            if (this.FixedToolbar!.ToolbarItemsCollection != null)
            {
                foreach (var item in FixedToolbar.ToolbarItemsCollection)
                {
                    if (item.Item != null)
                    {
                        item.Item.IsEnabled = true;
                    }
                }
            }
        }

        private void TopToolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            // A long press outside any item does nothing.
            if (e.Item == null)
                return;
            // The more-options icon disables all top icons before its tooltip shows. They stay
            // disabled until EnableTopToolbarIcons runs.
            if ((e.Item as SfToolbarItem).Name! == ToolbarIconsString.MoreOptionIcon)
            {
                this.DisableTopToolbarIcons();
            }

            this.ShowTooltip(e.Item as SfToolbarItem, e.Item.Name);
        }

        private void ShowTooltip(SfToolbarItem toolbarItem, string name)
        {
        }

        private void TopToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
        }

        private void TopToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
        }

        internal override void ChangeVisibility(bool isVisible)
        {
            // Reached through Toolbar.IsVisible only when the value changes. The fixed strip is
            // null-checked, and the other two strips are assumed present.
            this.ScrollableToolbar!.IsVisible = isVisible;
            this.OverlayToolbar!.IsVisible = isVisible;
            if (this.FixedToolbar != null)
            {
                this.FixedToolbar.IsVisible = isVisible;
            }
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // A non-negative index inserts at that position and shifts later items right; for
            // example, index 1 in [select, eraser] gives [select, new, eraser]. Calls through the
            // base signature without an index pass the default -1 and append.
            if (i >= 0)
            {
                this.ScrollableToolbar!.Items.Insert(i, toolbarItem);
            }
            else
            {
                this.ScrollableToolbar!.Items.Add(toolbarItem);
            }
        }
    }
}
