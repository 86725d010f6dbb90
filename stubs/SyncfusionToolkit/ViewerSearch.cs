// Stands in for the toolkit's toolbar members that the viewer's search bar calls: the item list
// under its other names, adding and removing one item, the text view of each item, and an item's
// tooltip.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    public partial class SfToolbar
    {
        /// <summary>The items, in order.</summary>
        public ObservableCollection<SfToolbarItem> ToolbarItems => Items;

        /// <summary>What the toolbar shows for each item, in item order.</summary>
        public IReadOnlyList<SfToolbarItemTextView> ToolbarItemTextView => Items.Select(item => new SfToolbarItemTextView(item)).ToList();

        public void Remove(SfToolbarItem item) => Items.Remove(item);

        /// <summary>
        /// Gives the item its text as tooltip, which the platform shows by the item (whose bounds
        /// in the viewer are <paramref name="itemBounds"/>).
        /// </summary>
        public void ManageTooltipView(SfToolbarItem item, Rect itemBounds) => ToolTipProperties.SetText(item, item.Text);
    }

    /// <summary>What a toolbar shows for one item: its text, and the views of the item's own view.</summary>
    public partial class SfToolbarItemTextView
    {
        readonly SfToolbarItem item;

        public SfToolbarItemTextView(SfToolbarItem item) { this.item = item; }

        public string Text
        {
            get => item.Text;
            set => item.Text = value;
        }

        /// <summary>The children of the item's own view when that is a layout; else the view shown.</summary>
        public IReadOnlyList<IView> Children => item.ToolbarItemView is Layout layout ? layout.Children.ToList() : new List<IView> { item.Content };
    }
}
