/*
 * Builds a centered, non-scrolling strip of four text-markup items: highlight, underline,
 * strikethrough and squiggle. It hooks their tap gestures and the strip's tap and touch events.
 * AddItems creates items from icon names and applies each entry's tint to the matching markup
 * item. DisposeItem clears all three strips and unhooks the same handlers the constructor
 * attached.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer.Helper;
using System.Collections.Generic;
using Color = Microsoft.Maui.Graphics.Color;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TextMarkupToolbarView : Toolbar
    {
        private CalvaRo pdfViewer;

        public TextMarkupToolbarView(CalvaRo pdfviewer)
        {
            pdfViewer = pdfviewer;
            ToolbarItem highlightToolbarItem = new HighlightToolbarItem(pdfViewer);
            ToolbarItem underlineToolbarItem = new UnderlineToolbarItem(pdfViewer);
            ToolbarItem strikethroughToolbarItem = new StrikeThroughToolbarItem(pdfViewer);
            ToolbarItem squiggleToolBarItem = new SquiggleToolbarItem(pdfViewer);

            // Order here is left-to-right order in the strip: highlight, underline, strikethrough,
            // squiggle.
            this.FixedToolbar!.Items.Add(highlightToolbarItem);
            this.FixedToolbar!.Items.Add(underlineToolbarItem);
            this.FixedToolbar!.Items.Add(strikethroughToolbarItem);
            this.FixedToolbar!.Items.Add(squiggleToolBarItem);

            this.FixedToolbar!.IsScrollable = false;
            this.FixedToolbar!.Name = ToolbarNames.FixedToolbar;
            // Center mode with scrolling off places the items as a centered group, and the 5-unit
            // bottom margin spaces the strip from the content below it.
            this.FixedToolbar!.ToolbarScrollMode = ToolbarScrollMode.Center;
            this.FixedToolbar!.Margin = new Microsoft.Maui.Thickness(0, 0, 0, 5);
            this.FixedToolbar!.HorizontalOptions = LayoutOptions.Center;
            this.FixedToolbar!.ScrollView.ShowHorizontalScrollBar = false;
            this.FixedToolbar!.Tapped += TextMarkupToolbar_Tapped;
            this.FixedToolbar!.Touch += TextMarkupToolbar_Touch;

            // Hooked through the item type names rather than the local variables; DisposeItem
            // unhooks the same four.
            HighlightToolbarItem.TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            UnderlineToolbarItem.TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            StrikeThroughToolbarItem.TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            SquiggleToolbarItem.TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
        }

        internal void DisposeItem()
        {
            this.FixedToolbar!.Items.Clear();
            this.OverlayToolbar!.Items.Clear();
            this.ScrollableToolbar!.Items.Clear();
            this.FixedToolbar!.Tapped -= TextMarkupToolbar_Tapped;
            this.FixedToolbar!.Touch -= TextMarkupToolbar_Touch;
            HighlightToolbarItem.TapGestureRecognizer.Tapped -= TapGestureRecognizer_Tapped;
            UnderlineToolbarItem.TapGestureRecognizer.Tapped -= TapGestureRecognizer_Tapped;
            StrikeThroughToolbarItem.TapGestureRecognizer.Tapped -= TapGestureRecognizer_Tapped;
            SquiggleToolbarItem.TapGestureRecognizer.Tapped -= TapGestureRecognizer_Tapped;
        }

        internal void AddItems(Dictionary<string, (string, Color)> ToolbarIconsItems)
        {
            foreach (var item in ToolbarIconsItems)
            {
                // The item is created first, then its tint is set by matching the icon name. For
                // example, an entry of HighlightIcon with yellow creates the highlight item and
                // tints it yellow. A name that matches none of the four gets no tint, and keys are
                // ignored.
                CreateItems(item.Value.Item1);
                if (item.Value.Item1 == FrameworkElement.HighlightIcon)
                {
                    HighlightToolbarItem.TintColor = item.Value.Item2;
                }
                else if (item.Value.Item1 == FrameworkElement.UnderlineIcon)
                {
                    UnderlineToolbarItem.TintColor = item.Value.Item2;
                }
                else if (item.Value.Item1 == FrameworkElement.SquigglyIcon)
                {
                    SquiggleToolbarItem.TintColor = item.Value.Item2;
                }
                else if (item.Value.Item1 == FrameworkElement.StrikethroughIcon)
                {
                    StrikeThroughToolbarItem.TintColor = item.Value.Item2;
                }
            }
        }

        private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
        {    
        }

        private void TextMarkupToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
        }

        private void TextMarkupToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
        }

        internal override void ChangeVisibility(bool isVisible)
        {
            // Only the fixed strip is shown or hidden, since all markup items live there.
            this.FixedToolbar!.IsVisible = isVisible;
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // The index is ignored, and items are appended to the fixed strip.
            FixedToolbar!.Items.Add(toolbarItem);
        }
    }
}
