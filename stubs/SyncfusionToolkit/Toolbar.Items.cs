// Stands in for the toolkit's toolbar members that the viewer's toolbars and search bar call: the
// item list under its other names, adding and removing one item, the text view of each item, an
// item's tooltip, and the toolbar's flyout.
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
        VerticalStackLayout flyoutToolbar;

        /// <summary>The items of the toolbar.</summary>
        public ObservableCollection<SfToolbarItem> ToolbarItemCollection => Items;

        /// <summary>The flyout that holds what the toolbar moves out of its row.</summary>
        public VerticalStackLayout FlyoutToolbar => flyoutToolbar ??= new VerticalStackLayout();

        /// <summary>Adds the item at the end of the toolbar.</summary>
        public void Add(SfToolbarItem item) => Items.Add(item);

        /// <summary>Takes the item out of the toolbar.</summary>
        public void RemoveItemFromToolbar(SfToolbarItem item) => Items.Remove(item);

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
