/*
 * Builds a horizontally scrollable, centered strip of ten sticky-note icon items and routes user
 * input from it to the viewer's toolbar module. Taps pass the tapped item's name to the
 * sticky-note annotation module, which picks the secondary or regular click action by item type.
 * Pointer moves and releases on the comments item go to the module's touch handling. Each scroll
 * change recalculates which of the two edge indicators to show. DisposeItem clears the strips and
 * removes the handlers the constructor attached, including the one on the viewer.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using Microsoft.Maui.Platform;
using Path = Microsoft.Maui.Controls.Shapes.Path;
using Microsoft.Maui.Controls.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StickyNoteIconsToolbarView : Toolbar
    {
        private CalvaRo pdfViewer;

        /// <summary>
        /// Edge indicators set by ScrollableIndicator: End means more content to the right, and
        /// Start means more content to the left.
        /// </summary>
        internal Grid ScrollableIndicatorEnd;

        internal Grid ScrollableIndicatorStart;

        public StickyNoteIconsToolbarView(CalvaRo pdfviewer)
        {
            pdfViewer = pdfviewer;
            // The close item goes into a separate secondary toolbar view created below, not into
            // the scrollable strip.
            ToolbarItem closeToolbarItem = new CloseToolbarItem(pdfviewer);

            ToolbarItem commentsToolbarItem = new CommentsToolbarItem(pdfviewer);

            ToolbarItem helpToolbarItem = new HelpToolbarItem(pdfviewer);

            ToolbarItem insertToolbarItem = new InsertToolbarItem(pdfviewer);

            ToolbarItem keyToolbarItem = new KeyToolbarItem(pdfviewer);

            ToolbarItem newParagraphToolbarItem = new NewParagraphToolbarItem(pdfviewer);

            ToolbarItem newToolbarItem = new NewToolbarItem(pdfviewer);

            ToolbarItem noteToolbarItem = new NoteToolbarItem(pdfviewer);

            ToolbarItem paragraphToolbarItem = new ParagraphToolbarItem(pdfviewer);

            ToolbarItem rightArrowToolbarItem = new RightArrowToolbarItem(pdfviewer);

            ToolbarItem upArrowToolbarItem = new UpArrowToolbarItem(pdfviewer);

            ScrollableIndicatorEnd = new Grid();

            ScrollableIndicatorStart = new Grid();

            // Insertion order is display order, from the key item first to the new-paragraph item
            // last. The touch handler matches the comments item by type, so its position does not
            // matter there.
            this.ScrollableToolbar!.Items.Add(keyToolbarItem);
            this.ScrollableToolbar!.Items.Add(commentsToolbarItem);
            this.ScrollableToolbar!.Items.Add(helpToolbarItem);
            this.ScrollableToolbar!.Items.Add(insertToolbarItem);
            this.ScrollableToolbar!.Items.Add(newToolbarItem);
            this.ScrollableToolbar!.Items.Add(noteToolbarItem);
            this.ScrollableToolbar!.Items.Add(paragraphToolbarItem);
            this.ScrollableToolbar!.Items.Add(rightArrowToolbarItem);
            this.ScrollableToolbar!.Items.Add(upArrowToolbarItem);
            this.ScrollableToolbar!.Items.Add(newParagraphToolbarItem);

            this.ODDItemsCount = 0;
            this.ScrollableToolbar!.Name = ToolbarNames.ScrollableToolbar;

            SecondaryAnnotationToolbarView annotationSecondaryToolbarView = new SecondaryAnnotationToolbarView(pdfViewer);
            annotationSecondaryToolbarView.Items.Add(closeToolbarItem);
            // Tap, touch and property-change handlers attach only to the scrollable strip, which
            // holds every icon.
            this.ScrollableToolbar!.Touch += StickyNoteIconsToolbar_Touch;
            this.ScrollableToolbar!.Tapped += StickyNoteIconsToolbar_Tapped;
            this.ScrollableToolbar!.PropertyChanged += ScrollableToolbar_PropertyChanged;
            this.ScrollableToolbar.HorizontalOptions = LayoutOptions.Center;
            this.ScrollableToolbar.VerticalOptions = LayoutOptions.Center;
            // Scrollable mode with the scroll bar hidden leaves the start and end indicators as
            // the only sign that more icons are off screen.
            this.ScrollableToolbar.ToolbarScrollMode = ToolbarScrollMode.Scrollable;
            this.ScrollableToolbar.IsScrollable = true;
            this.ScrollableToolbar.ScrollView.ShowHorizontalScrollBar = false;
            this.ScrollableToolbar.ScrollView.ScrollChanged += ScrollView_ScrollChanged;

            this.PropertyChanged += Toolbar_PropertyChanged;
            pdfViewer.ToolbarStripPropertyChanged += PdfViewer_ToolbarStripPropertyChanged;
        }

        /// <summary>
        /// Items are cleared first, then each handler added in the constructor is removed. Removing
        /// a handler that was never added, as with the overlay and fixed strips' Touch, has no
        /// effect in C#.
        /// </summary>
        internal void DisposeItem()
        {
            this.ScrollableToolbar!.Items.Clear();
            this.OverlayToolbar!.Items.Clear();
            this.FixedToolbar!.Items.Clear();
            this.ScrollableToolbar!.ScrollView.ScrollChanged -= ScrollView_ScrollChanged;
            if (this.ScrollableToolbar != null)
            {
                this.ScrollableToolbar.Touch -= StickyNoteIconsToolbar_Touch;
                this.ScrollableToolbar.Tapped -= StickyNoteIconsToolbar_Tapped;
                this.ScrollableToolbar.PropertyChanged -= ScrollableToolbar_PropertyChanged;
            }

            if (this.OverlayToolbar != null)
            {
                this.OverlayToolbar.Touch -= StickyNoteIconsToolbar_Touch;
            }

            if (this.FixedToolbar != null)
            {
                this.FixedToolbar.Touch -= StickyNoteIconsToolbar_Touch;
            }

            this.PropertyChanged -= Toolbar_PropertyChanged;
            // Detaching from the viewer's event removes the viewer's reference to this view
            // through that handler.
            pdfViewer.ToolbarStripPropertyChanged -= PdfViewer_ToolbarStripPropertyChanged;
        }

        private void ScrollableToolbar_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a ToolbarStyle change matters here. Every ColorItem in the strip then takes the
            // viewer's annotation toolbar style, and other item types are left unchanged.
            if (e.PropertyName == "ToolbarStyle")
            {
                if (sender is SfToolbar colorPaletteToolbar)
                {
                    foreach (var child in colorPaletteToolbar.Items)
                    {
                        if (child is ColorItem colorItem)
                        {
                            colorItem.ToolbarStyle = this.pdfViewer.AnnotationToolbarSettings.AnnotationToolbarStyle;
                        }
                    }
                }
            }
        }

        internal void AddItems(Dictionary<string, string> ToolbarIconsItems)
        {
            // Only the dictionary values, the icon names, are used. Keys are ignored, and items
            // are created in the dictionary's enumeration order.
            foreach (var item in ToolbarIconsItems)
            {
                CreateItems(item.Value);
            }
        }

        private void StickyNoteIconsToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            // Events for items that are not in this toolbar's Items are ignored.
            if (e.Item != null && Items.Contains(e.Item))
            {
                if (e.Item is CommentsToolbarItem)
                {
                    // Pressed actions are skipped, and only moves and releases reach
                    // AddOrRemoveTouch. This path dereferences ToolbarModule without a null check.
                    if (e.Args.Action == PointerActions.Moved || e.Args.Action == PointerActions.Released)
                    {
                        this.pdfViewer.ToolbarModule!.AddOrRemoveTouch(e.Args);
                    }
                }
            }
        }

        private void StickyNoteIconsToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            if (e.Item != null && Items.Contains(e.Item))
            {
                // The null-conditional chain makes a tap do nothing when the toolbar module or its
                // sticky-note module is absent.
                if (e.Item is SecondaryItem)
                {
                    this.pdfViewer.ToolbarModule?.StickyNoteAnnotationModule?.PerformSecondaryItemClickAction(e.Item.Name);
                }
                else
                {
                    this.pdfViewer.ToolbarModule?.StickyNoteAnnotationModule?.PerformItemClickAction(e.Item.Name);
                }
            }
        }

        private void ScrollableIndicator()
        {
            if (this.ScrollableToolbar != null)
            {
                object? sender = this.ScrollableToolbar.ScrollView;
                // Worked case: content 300 wide in a 200-wide strip scrolls from 0 to 100. At
                // ScrollX 0 only End shows, at 50 both show, and at 100 only Start shows. Content
                // 150 wide fits, so both indicators hide.
                if (this.ScrollableToolbar.ScrollableContentWidth < this.ScrollableToolbar.Frame.Width)
                {
                    ScrollableIndicatorEnd.IsVisible = false;
                    ScrollableIndicatorStart.IsVisible = false;
                }
                else
                {
                    if (sender == null)
                    {
                        ScrollableIndicatorEnd.IsVisible = true;
                        ScrollableIndicatorStart.IsVisible = false;
                    }

                    // The right edge is reached when ScrollX equals content width minus the
                    // strip's Width; below that, more content remains to the right.
                    if ((sender as ScrollView)!.ScrollX < (this.ScrollableToolbar.ScrollableContentWidth - this.ScrollableToolbar.Width))
                    {
                        // At the left edge only the end indicator shows.
                        if ((sender as ScrollView)!.ScrollX == 0)
                        {
                            ScrollableIndicatorEnd.IsVisible = true;
                            ScrollableIndicatorStart.IsVisible = false;
                        }
                        else
                        {
                            if (this.ScrollableIndicatorStart != null)
                            {
                                ScrollableIndicatorStart.IsVisible = true;
                                ScrollableIndicatorEnd.IsVisible = true;
                            }

                            if (this.ScrollableIndicatorEnd != null)
                            {
                                ScrollableIndicatorEnd.IsVisible = true;
                                ScrollableIndicatorStart.IsVisible = true;
                            }
                        }
                    }
                    else
                    {
                        // Scrolled fully right, so only the start indicator remains.
                        ScrollableIndicatorStart.IsVisible = true;
                        ScrollableIndicatorEnd.IsVisible = false;
                    }
                }
            }
        }

        private void ScrollView_ScrollChanged(object? sender, ScrollChangedEventArgs e)
        {
            // Recomputed on every scroll change, so the indicators follow the current offset.
            this.ScrollableIndicator();
        }

        internal void AddSecondaryToolbarView(SecondaryAnnotationToolbarView secondaryAnnotationToolbarView)
        {
            // The secondary view is attached to the scrollable strip, the one that holds the
            // icons.
            this.ScrollableToolbar!.SecondaryToolbarView = secondaryAnnotationToolbarView;
        }

        internal override void ChangeVisibility(bool isVisible)
        {
            // Reached through Toolbar.IsVisible only when the value changes. The fixed strip is
            // null-checked, while the scrollable and overlay strips are assumed to exist.
            this.ScrollableToolbar!.IsVisible = isVisible;
            this.OverlayToolbar!.IsVisible = isVisible;
            if (this.FixedToolbar != null)
            {
                this.FixedToolbar.IsVisible = isVisible;
            }
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // The index is ignored, so new items always go to the end of the scrollable strip.
            ScrollableToolbar!.Items.Add(toolbarItem);
        }
    }
}
