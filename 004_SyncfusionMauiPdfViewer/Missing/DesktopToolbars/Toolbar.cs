using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer.Helper;
using Rect = Microsoft.Maui.Graphics.Rect;

namespace Syncfusion.Maui.PdfViewer
{
    public abstract partial class Toolbar
    {
        /// <summary>
        /// Builds the root layout: the leading, center and trailing strips in a row, the bottom strip
        /// under them and the scrollable toolbar last.
        /// </summary>
        internal Toolbar()
        {
            this.ScrollableToolbar = new SfToolbar() { Name = ToolbarNames.ScrollableToolbar };
            this.FixedToolbar = new SfToolbar() { Name = ToolbarNames.FixedToolbar };
            this.OverlayToolbar = new SfOverlayToolbar();
            this.LayoutRoot = new Grid()
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            };
            this.LayoutRoot.Add(this.LeadingView, 0, 0);
            this.LayoutRoot.Add(this.CenterView, 1, 0);
            this.LayoutRoot.Add(this.TrailingView, 2, 0);
            this.LayoutRoot.Add(this.BottomToolbar, 0, 1);
            Grid.SetColumnSpan(this.BottomToolbar, 3);
            this.LayoutRoot.Add(this.ScrollableToolbar, 0, 2);
            Grid.SetColumnSpan(this.ScrollableToolbar, 3);
            this.Add(this.LayoutRoot);
        }

        /// <summary>The grid that holds the strips of the toolbar.</summary>
        internal Grid LayoutRoot { get; }

        /// <summary>The items at the start of the toolbar.</summary>
        internal ToolbarStrip LeadingView { get; } = new ToolbarStrip();

        /// <summary>The items in the middle of the toolbar.</summary>
        internal ToolbarStrip CenterView { get; } = new ToolbarStrip();

        /// <summary>The items at the end of the toolbar.</summary>
        internal ToolbarStrip TrailingView { get; } = new ToolbarStrip();

        /// <summary>The items on the row under the others.</summary>
        internal ToolbarStrip BottomToolbar { get; } = new ToolbarStrip();

        /// <summary>The item of the toolbar's collection whose name is the key, or null.</summary>
        internal SfToolbarItem? GetView(string key)
            => this.Items?.toolbarItems.FirstOrDefault(item => item.Name == key);

        /// <summary>Shows the strips that hold items and hides the empty ones.</summary>
        internal void ShowView()
        {
            foreach (var strip in new[] { this.LeadingView, this.CenterView, this.TrailingView, this.BottomToolbar })
            {
                strip.IsVisible = strip.Count > 0;
            }
        }

        /// <summary>Shows the text as the tooltip of the item, in the viewer that holds the item.</summary>
        internal void ManageTooltipView(SfToolbarItem toolbarItem, Rect itemRect, string text)
        {
            toolbarItem.FindParent<CalvaRo>()?.ShowTooltip(toolbarItem, text);
        }
    }

    /// <summary>
    /// A row of toolbar items.
    /// </summary>
    internal class ToolbarStrip : HorizontalStackLayout
    {
        /// <summary>Puts the view at the index; an index past the end appends it.</summary>
        internal void Insert(View view, int index)
        {
            if (index < 0 || index > this.Count)
            {
                this.Add(view);
            }
            else
            {
                this.Insert(index, view);
            }
        }
    }
}
