using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// What every toolbar view shares. The toolbar is a row of the view's own children; once a
    /// strip gets an item, the grid of the strips joins the row: the strips of the mobile views
    /// (scrollable, fixed and overlay toolbars) and of the desktop views (leading, center,
    /// trailing and bottom). It also keeps its items by key and does what the
    /// <see cref="ToolbarItemCollection"/> asks of it.
    /// </summary>
    public abstract partial class Toolbar
    {
        /// <summary>The items of this toolbar by key, as GetView and Add keep them.</summary>
        private readonly Dictionary<string, SfToolbarItem> views = new Dictionary<string, SfToolbarItem>();

        /// <summary>The items made for the views the item collection hands in, by view.</summary>
        private readonly Dictionary<View, ToolbarItem> itemsByView = new Dictionary<View, ToolbarItem>();

        private readonly Grid desktopRow;

        private readonly HorizontalStackLayout stripRow;

        private int leadingItemCount;

        internal Toolbar()
        {
            this.Items = new ToolbarItemCollection(this);
            this.ScrollableToolbar = new SfToolbar();
            this.FixedToolbar = new SfToolbar();
            this.OverlayToolbar = new SfOverlayToolbar();
            this.ScrollableSourceCollection = new ToolbarItemSource(this.ScrollableToolbar.Items);
            this.LeadingView = new ToolbarStrip();
            this.CenterView = new ToolbarStrip() { HorizontalOptions = LayoutOptions.Center };
            this.TrailingView = new ToolbarStrip() { HorizontalOptions = LayoutOptions.End };
            this.BottomToolbar = new ToolbarStrip() { HorizontalOptions = LayoutOptions.Center };

            this.desktopRow = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
            };
            this.desktopRow.Add(this.LeadingView, 0);
            this.desktopRow.Add(this.CenterView, 1);
            this.desktopRow.Add(this.TrailingView, 2);
            this.stripRow = new HorizontalStackLayout() { HorizontalOptions = LayoutOptions.Center };
            this.stripRow.Add(this.FixedToolbar);
            this.stripRow.Add(this.ScrollableToolbar);

            this.LayoutRoot = new Grid
            {
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            };
            this.LayoutRoot.Add(this.desktopRow, 0, 0);
            this.LayoutRoot.Add(this.stripRow, 0, 1);
            this.LayoutRoot.Add(this.BottomToolbar, 0, 2);
            this.LayoutRoot.Add(this.OverlayToolbar, 0, 0);
            Grid.SetRowSpan(this.OverlayToolbar, 3);

            // The strips join the toolbar with their first item, so a view that adds its own
            // children to the toolbar has only those.
            this.ScrollableToolbar.Items.CollectionChanged += (sender, e) => this.AttachLayoutRoot();
            this.FixedToolbar.Items.CollectionChanged += (sender, e) => this.AttachLayoutRoot();
            this.OverlayToolbar.Items.CollectionChanged += (sender, e) => this.AttachLayoutRoot();
            foreach (var strip in new[] { this.LeadingView, this.CenterView, this.TrailingView, this.BottomToolbar })
            {
                strip.ChildAdded += (sender, e) => this.AttachLayoutRoot();
            }
        }

        /// <summary>The grid that holds all the strips of the toolbar.</summary>
        internal Grid LayoutRoot { get; }

        /// <summary>The items at the start of the desktop toolbar's row.</summary>
        internal ToolbarStrip LeadingView { get; }

        /// <summary>The items in the middle of the desktop toolbar's row.</summary>
        internal ToolbarStrip CenterView { get; }

        /// <summary>The items at the end of the desktop toolbar's row.</summary>
        internal ToolbarStrip TrailingView { get; }

        /// <summary>The row of items under the others.</summary>
        internal ToolbarStrip BottomToolbar { get; }

        /// <summary>The items of the scrollable strip.</summary>
        internal ToolbarItemSource ScrollableSourceCollection { get; }

        /// <summary>The public items that go with the items of the strips.</summary>
        internal List<ToolbarItem> ToolbarItems { get; } = new List<ToolbarItem>();

        /// <summary>How many items the view keeps in its overflow rather than in its strips.</summary>
        internal int ODDItemsCount { get; set; }

        /// <summary>The item of the key: the one added or asked for before, else a new one kept under the key.</summary>
        internal SfToolbarItem? GetView(string key)
        {
            if (!this.views.TryGetValue(key, out var item))
            {
                item = new ToolbarItem() { Key = key, ID = key, Name = key };
                this.views[key] = item;
            }

            return item;
        }

        /// <summary>
        /// Lays the strips out: a strip without items takes no room. The view then shows or hides
        /// as <see cref="IsVisible"/> says.
        /// </summary>
        internal void ShowView()
        {
            foreach (var strip in new[] { this.LeadingView, this.CenterView, this.TrailingView, this.BottomToolbar })
            {
                strip.IsVisible = strip.Count > 0;
            }

            this.desktopRow.IsVisible = this.LeadingView.IsVisible || this.CenterView.IsVisible || this.TrailingView.IsVisible;
            base.IsVisible = this.isVisible;
        }

        /// <summary>Adds the item to the scrollable strip, once, and keeps it under its ID.</summary>
        internal void Add(SfToolbarItem item)
        {
            this.views[item.ID ?? item.Key ?? item.Name ?? string.Empty] = item;
            this.ScrollableSourceCollection.Add(item);
        }

        /// <summary>Creates the item of the icon and adds it to the view, unless the view has an item of that name.</summary>
        internal ToolbarItem? CreateItems(string iconName, bool isLeadingItems = false)
        {
            if (this.HasItem(iconName))
            {
                return null;
            }

            var item = new ToolbarItem(new ToolbarButtonIcon(CommonMethods.GetPdfViewerIcon(iconName)), iconName) { IsVisible = true }.AsStripItem();
            this.AddItemInToolbar(item, isLeadingItems ? this.leadingItemCount++ : -1);
            return item;
        }

        /// <summary>Shows the view at the end of the toolbar.</summary>
        internal void AddItem(ToolbarItemCollection collection, View view, string name)
        {
            this.AddItemInToolbar(this.ItemFor(view, name), -1);
        }

        /// <summary>Shows the view at the index of the toolbar.</summary>
        internal void InsertItem(ToolbarItemCollection collection, int index, View view, string name)
        {
            this.AddItemInToolbar(this.ItemFor(view, name), index);
        }

        /// <summary>Takes the view out of the toolbar.</summary>
        internal void RemoveItem(ToolbarItemCollection collection, View view)
        {
            if (this.itemsByView.Remove(view, out var item))
            {
                this.views.Remove(item.Name);
                if (item.Toolbar != null)
                {
                    item.Toolbar.Items.Remove(item);
                }
                else if (item.Parent is Layout layout)
                {
                    layout.Remove(item);
                }
            }
        }

        /// <summary>Puts the view in the place of the item at the index of the collection.</summary>
        internal void UpdateItem(ToolbarItemCollection collection, int index, View view, string name)
        {
            this.RemoveItem(collection, collection.toolbarItems[index].View);
            this.InsertItem(collection, index, view, name);
        }

        /// <summary>True when the item is in one of the strips of this toolbar.</summary>
        internal bool HasItem(SfToolbarItem item)
        {
            return this.ScrollableToolbar.Items.Contains(item) || this.FixedToolbar.Items.Contains(item) || this.OverlayToolbar.Items.Contains(item)
                || this.LeadingView.Contains(item) || this.CenterView.Contains(item) || this.TrailingView.Contains(item) || this.BottomToolbar.Contains(item);
        }

        /// <summary>
        /// The scrollable strip gets the room the fixed strip leaves when the toolbar's width
        /// changes.
        /// </summary>
        internal void Toolbar_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.Width) && this.Width > 0)
            {
                this.ScrollableToolbar.MaximumWidthRequest = System.Math.Max(0, this.Width - this.FixedToolbar.Width);
            }
        }

        /// <summary>The items of the strips take the highlight colour and icon size of the viewer's toolbar settings.</summary>
        internal void PdfViewer_ToolbarStripPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is PdfViewerToolbarSettings settings)
            {
                foreach (var strip in new[] { this.ScrollableToolbar, this.FixedToolbar, this.OverlayToolbar })
                {
                    foreach (var item in strip.Items)
                    {
                        item.HighlightColor = settings.ToolbarItemHighlightColor;
                        item.IconTextSize = settings.ToolbarItemIconTextSize;
                        item.UpdateIcon();
                    }
                }
            }
        }

        private bool HasItem(string name)
        {
            foreach (var strip in new[] { this.ScrollableToolbar, this.FixedToolbar, this.OverlayToolbar })
            {
                foreach (var item in strip.Items)
                {
                    if ((item as ToolbarItem)?.Name == name || item.Name == name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void AttachLayoutRoot()
        {
            if (this.LayoutRoot.Parent == null)
            {
                this.Insert(0, this.LayoutRoot);
            }
        }

        private ToolbarItem ItemFor(View view, string name)
        {
            var item = new ToolbarItem(view, name) { IsVisible = view.IsVisible }.AsStripItem();
            this.itemsByView[view] = item;
            this.views[name] = item;
            return item;
        }
    }

    /// <summary>
    /// A row of toolbar items; an item inserted past the end goes at the end.
    /// </summary>
    internal class ToolbarStrip : HorizontalStackLayout
    {
        internal ToolbarStrip()
        {
            this.ChildAdded += (sender, e) =>
            {
                if (e.Element is SfToolbarItem item)
                {
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, args) => this.Tap(item);
                    item.GestureRecognizers.Add(tap);
                }
            };
        }

        /// <summary>Occurs when an item of the strip is tapped.</summary>
        internal event System.EventHandler<ToolbarTappedEventArgs>? Tapped;

        internal void Insert(View item, int index)
        {
            this.Insert(System.Math.Min(index, this.Count), item);
        }

        /// <summary>The item is tapped: the strip says so, unless the item is disabled.</summary>
        internal void Tap(SfToolbarItem item)
        {
            if (item.IsEnabled)
            {
                this.Tapped?.Invoke(this, new ToolbarTappedEventArgs(item));
            }
        }
    }

    /// <summary>
    /// The items of a scrollable strip; an item is held once, however often it is added.
    /// </summary>
    internal class ToolbarItemSource
    {
        private readonly ObservableCollection<SfToolbarItem> items;

        internal ToolbarItemSource(ObservableCollection<SfToolbarItem> items)
        {
            this.items = items;
        }

        internal void Add(SfToolbarItem item)
        {
            if (!this.items.Contains(item))
            {
                this.items.Add(item);
            }
        }

        internal void Clear()
        {
            this.items.Clear();
        }
    }
}
