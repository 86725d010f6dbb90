namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a generic UI item used in toolbars.
    /// </summary>
    public partial class ToolbarItem : Syncfusion.Maui.Core.Internals.SfToolbarItem
    {
        /// <summary>
        /// Field indicates the visibility of the item .
        /// </summary>
        bool isVisible;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItem"/> class.
        /// </summary>
        public ToolbarItem(View view, string name)
        {
            // Items start hidden; set IsVisible to true to show them, before or after Add.
            this.Name = name;
            IsVisible = false;
            this.View = view;
        }

#pragma warning disable CS1591

        /// <summary>
        /// Gets or sets the index of an item.
        /// </summary>
        public int? Index { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether to is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                // The stored flag changes, and an attached view takes the new visibility at once.
                isVisible = value;
                if (View != null)
                    View.IsVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of an item.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the associated view of the toolbar item.
        /// </summary>
        internal View View { get; set; }

#pragma warning restore CS1591
    }

    /// <summary>
    /// Represents a collection of items in a DropDownButton or ToolbarGroup.
    /// </summary>
    public partial class ToolbarItemCollection
    {
        /// <summary>
        /// Field for measures index of the particular item.
        /// </summary>
        int index;

        /// <summary>
        /// Field for toolbar of which are contains the collection.
        /// </summary>
        Toolbar Toolbar;

        /// <summary>
        /// Gets or sets the toolbar items which are added to the collection.
        /// </summary>
        internal List<ToolbarItem> toolbarItems { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItemCollection"/> class.
        /// </summary>
        internal ToolbarItemCollection(Toolbar toolbar)
        {
            toolbarItems = new();
            Toolbar = toolbar;
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        public void Add(ToolbarItem toolbarItem)
        {
            var viewItem = toolbarItem.View;
            // The view takes the item's visibility before the toolbar receives it.
            viewItem.IsVisible = toolbarItem.IsVisible;
            Toolbar.AddItem(this, viewItem, toolbarItem.Name);
            // The counter is raised before Index is set, so adding to an empty collection gives
            // Count 1 and Index 0.
            index++;
            Count = index;
            toolbarItem.Index = index - 1;
            toolbarItems.Add(toolbarItem);
        }

        /// <summary>
        /// Inserts an ToolbarItem to collection.
        /// </summary>
        /// <param name="index">The index of element to be inserted.</param>
        /// <param name="toolbarItem">The element to be inserted.</param>
        public void Insert(int index, ToolbarItem toolbarItem)
        {
            // Inserting at Count takes the Add path instead.
            if (index == Count)
            {
                Add(toolbarItem);
                return;
            }

            this.index++;
            Count = this.index;
            Toolbar.InsertItem(this, index, toolbarItem.View, toolbarItem.Name);
            toolbarItem.Index = index;
            // List.Insert throws for a position past the list's end, so such positions append.
            if (index >= toolbarItems.Count)
                toolbarItems.Add(toolbarItem);
            else
                toolbarItems.Insert(index, toolbarItem);
            // Later items shift by one; inserting at 1 raises the Index of items at list positions
            // 2 onward.
            for (int i = index + 1; i < toolbarItems.Count; i++)
            {
                toolbarItems[i].Index++;
            }
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        public void Remove(ToolbarItem toolbarItem)
        {
            // Items not in the list are ignored and Count is unchanged.
            if (toolbarItems.Contains(toolbarItem))
            {
                Toolbar.RemoveItem(this, toolbarItem.View);
                toolbarItems.Remove(toolbarItem);
                index--;
                Count = index;
                // After removal, every Index is reset to its zero-based list position.
                for (int i = 0; i < toolbarItems.Count; i++)
                {
                    toolbarItems[i].Index = i;
                }
            }
        }

        /// <summary>
        /// Registers the view and raises Count without adding to toolbarItems, so Remove will not
        /// find this item.
        /// </summary>
        internal void AddExistingItem(ToolbarItem toolbarItem)
        {
            var viewItem = toolbarItem.View;
            viewItem.IsVisible = toolbarItem.IsVisible;
            Toolbar.AddItem(this, viewItem, toolbarItem.Name);
            index++;
            Count = index;
            toolbarItem.Index = index - 1;
        }

        /// <summary>
        /// Sets the <see cref="ToolbarItem"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to set.</param>
        public ToolbarItem this[int index]
        {
            set
            {
                // Only the toolbar is updated; toolbarItems, Count and Index stay unchanged.
                Toolbar.UpdateItem(this, index, value.View, value.Name);
            }
        }

        /// <summary>
        /// Gets the items available in toolbar item collection.
        /// </summary>
        public int Count { get; internal set; }

    }
}
