// Stand-in for the toolkit's toolbar (Syncfusion.Maui.Core.Internals): SfToolbar, a row of
// SfToolbarItem views that scrolls when they do not fit and raises Tapped, Touch and LongPressed
// for the item the pointer acts on; SfOverlayToolbar, the toolbar over the others; their events.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    public enum ToolbarTouchStatus
    {
        Pressed,
        Released,
        Cancelled,
        Moved,
    }

    public enum ToolbarScrollMode
    {
        None,
        Scrollable,
        Center,
    }

    public partial class ToolbarTappedEventArgs : EventArgs
    {
        public ToolbarTappedEventArgs(SfToolbarItem item) { Item = item; }

        public SfToolbarItem Item { get; }

        public SfToolbarItem ToolbarItem => Item;

        public SfToolbarItem ToolbarIconsItem => Item;
    }

    public partial class ToolbarTouchEventArgs : EventArgs
    {
        public ToolbarTouchEventArgs(SfToolbarItem item, PointerEventArgs args)
        {
            Item = item;
            Args = args;
        }

        public SfToolbarItem Item { get; }

        public SfToolbarItem ToolbarItem => Item;

        public PointerEventArgs Args { get; }

        public ToolbarTouchStatus Status => Args.Action switch
        {
            PointerActions.Pressed => ToolbarTouchStatus.Pressed,
            PointerActions.Moved => ToolbarTouchStatus.Moved,
            PointerActions.Cancelled => ToolbarTouchStatus.Cancelled,
            _ => ToolbarTouchStatus.Released,
        };
    }

    public partial class ToolbarLongPressEventArgs : EventArgs
    {
        public ToolbarLongPressEventArgs(SfToolbarItem item) { Item = item; }

        public SfToolbarItem Item { get; }

        public SfToolbarItem ToolbarItem => Item;
    }

    public partial class ScrollChangedEventArgs : EventArgs
    {
        public ScrollChangedEventArgs(double scrollX, double scrollY)
        {
            ScrollX = scrollX;
            ScrollY = scrollY;
        }

        public double ScrollX { get; }

        public double ScrollY { get; }

        public double X => ScrollX;

        public double Y => ScrollY;
    }

    /// <summary>The scroll view of a toolbar: it says when it scrolled.</summary>
    public partial class ToolbarScrollView : ScrollView
    {
        public ToolbarScrollView()
        {
            Orientation = ScrollOrientation.Horizontal;
            Scrolled += (s, e) => ScrollChanged?.Invoke(this, new ScrollChangedEventArgs(e.ScrollX, e.ScrollY));
        }

        public bool ShowHorizontalScrollBar
        {
            get => HorizontalScrollBarVisibility != ScrollBarVisibility.Never;
            set => HorizontalScrollBarVisibility = value ? ScrollBarVisibility.Default : ScrollBarVisibility.Never;
        }

        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;
    }

    /// <summary>A toolbar: its items in a row, in a scroll view; the pointer on an item raises its events.</summary>
    public partial class SfToolbar : ContentView
    {
        public SfToolbar()
        {
            ToolbarCollectionView = new HorizontalStackLayout() { Spacing = 4 };
            ScrollView = new ToolbarScrollView() { Content = ToolbarCollectionView };
            ScrollView.ScrollChanged += (s, e) => ScrollChanged?.Invoke(this, e);
            Content = ScrollView;
            Items.CollectionChanged += OnItemsChanged;
        }

        public string Name { get; set; }

        /// <summary>The items: toolbar items or views of the toolbar's own.</summary>
        public ObservableCollection<SfToolbarItem> Items { get; } = new ObservableCollection<SfToolbarItem>();

        public ObservableCollection<SfToolbarItem> ToolbarItemsCollection => Items;

        public ToolbarScrollView ScrollView { get; }

        public HorizontalStackLayout ToolbarCollectionView { get; }

        public View SecondaryToolbarView { get; set; }

        public bool IsScrollable { get; set; }

        public ToolbarScrollMode ToolbarScrollMode { get; set; }

        public double ScrollableContentWidth => ToolbarCollectionView.Width;

        public double ScrollableRange => Math.Max(0, ToolbarCollectionView.Width - ScrollView.Width);

        public event EventHandler<ToolbarTappedEventArgs> Tapped;

        public event EventHandler<ToolbarTouchEventArgs> Touch;

        public event EventHandler<ToolbarTouchEventArgs> Touched;

        public event EventHandler<ToolbarLongPressEventArgs> LongPressed;

        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;

        public void Add(SfToolbarItem item, int index)
        {
            if (index < 0 || index > Items.Count)
                Items.Add(item);
            else
                Items.Insert(index, item);
        }

        /// <summary>The pointer acts on an item: Touch and Touched for each action, Tapped when it is let go.</summary>
        public void RaiseTouch(SfToolbarItem item, PointerEventArgs e)
        {
            var args = new ToolbarTouchEventArgs(item, e);
            Touch?.Invoke(this, args);
            Touched?.Invoke(this, args);
            if (e.Action == PointerActions.Released && item.IsEnabled)
                Tapped?.Invoke(this, new ToolbarTappedEventArgs(item));
        }

        public void RaiseLongPress(SfToolbarItem item) => LongPressed?.Invoke(this, new ToolbarLongPressEventArgs(item));

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ToolbarCollectionView.Children.Clear();
            foreach (var item in Items)
            {
                item.Toolbar = this;
                ToolbarCollectionView.Children.Add(item);
            }
        }
    }

    /// <summary>The toolbar shown over the others, with its own items.</summary>
    public partial class SfOverlayToolbar : SfToolbar
    {
    }
}
