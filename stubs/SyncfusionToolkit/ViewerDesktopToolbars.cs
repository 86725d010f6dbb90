// Stands in for the toolkit's toolbar members the viewer's desktop toolbars call: the items of
// an SfToolbar under its collection name, adding and removing an item, and the toolbar's flyout.
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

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
    }
}
