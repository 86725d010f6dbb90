// Stand-in for Syncfusion.Maui.ListView: a list that shows ItemsSource through ItemTemplate and
// raises ItemTapped (and TapCommand) with the tapped item.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.ListView
{
    public partial class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object dataItem) { DataItem = dataItem; }

        public object DataItem { get; }
    }

    public partial class ItemLongPressEventArgs : EventArgs
    {
        public ItemLongPressEventArgs(object dataItem) { DataItem = dataItem; }

        public object DataItem { get; }
    }

    public enum ListViewSelectionMode
    {
        None,
        Single,
        SingleDeselect,
        Multiple,
    }

    public partial class SfListView : VerticalStackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).Refresh());

        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SfListView));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<ItemLongPressEventArgs> ItemLongPress;

        /// <summary>The height of each item.</summary>
        public double ItemSize { get; set; }

        /// <summary>The room round each item.</summary>
        public Thickness ItemSpacing { get; set; }

        public ListViewSelectionMode SelectionMode { get; set; } = ListViewSelectionMode.Single;

        public Brush SelectionBackground { get; set; }

        /// <summary>The selected item: a tap selects it, and with SingleDeselect a second tap clears it.</summary>
        public object SelectedItem { get; set; }

        /// <summary>A long press on the item raises ItemLongPress.</summary>
        public void RaiseItemLongPress(object dataItem) => ItemLongPress?.Invoke(this, new ItemLongPressEventArgs(dataItem));

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (SfListView)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= list.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += list.OnCollectionChanged;
            list.Refresh();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        void Refresh()
        {
            Children.Clear();
            if (ItemsSource == null)
                return;
            foreach (var item in ItemsSource)
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                view.BindingContext = item;
                view.Margin = ItemSpacing;
                if (ItemSize > 0)
                    view.HeightRequest = ItemSize;
                var dataItem = item;
                view.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnItemTapped(dataItem)) });
                Children.Add(view);
            }
        }

        void OnItemTapped(object dataItem)
        {
            SelectedItem = SelectionMode == ListViewSelectionMode.None ? null
                : SelectionMode == ListViewSelectionMode.SingleDeselect && Equals(SelectedItem, dataItem) ? null : dataItem;
            var args = new ItemTappedEventArgs(dataItem);
            ItemTapped?.Invoke(this, args);
            if (TapCommand?.CanExecute(args) == true)
                TapCommand.Execute(args);
        }
    }
}
