using System;
using System.Linq;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Builds the views of the drop-down lists' templates: the list items, and the header rows
    /// (the "…TopContainer" keys).
    /// </summary>
    internal class TemplateContext
    {
        /// <summary>The template of the key, with the viewer's flow direction.</summary>
        internal ViewTemplate GetViewTemplate(CalvaRo pdfViewer, string key)
        {
            return new ViewTemplate(() => CreateView(key, pdfViewer.FlowDirection));
        }

        /// <summary>
        /// A label of the item it is bound to, coloured by the list's ListViewItemTextColor
        /// resource; a header row is bold.
        /// </summary>
        internal static View CreateView(string key, FlowDirection flowDirection)
        {
            var label = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(12, 0),
                FlowDirection = flowDirection,
                FontAttributes = key == CalvaRo.listViewTemplateKey ? FontAttributes.None : FontAttributes.Bold,
            };
            label.SetBinding(Label.TextProperty, new Binding("."));
            label.SetDynamicResource(Label.TextColorProperty, "ListViewItemTextColor");
            return label;
        }
    }

    /// <summary>
    /// A template that builds a new view each time its view is asked for.
    /// </summary>
    internal class ViewTemplate
    {
        private readonly Func<View> createView;

        internal ViewTemplate(Func<View> createView)
        {
            this.createView = createView;
        }

        internal View View => this.createView();
    }

    /// <summary>
    /// Gives a drop-down list a header row: the list's first item shows through the header
    /// template at the header size, the others through the data template, and the list is no
    /// taller than its header and sub-items.
    /// </summary>
    internal static class ListViewExt
    {
        internal static readonly BindableProperty SubItemCountProperty =
            BindableProperty.CreateAttached("SubItemCount", typeof(int), typeof(ListViewExt), 0, propertyChanged: (bindable, oldValue, newValue) => Update((SfListView)bindable));

        internal static readonly BindableProperty DataTemplateProperty =
            BindableProperty.CreateAttached("DataTemplate", typeof(ViewTemplate), typeof(ListViewExt), null, propertyChanged: (bindable, oldValue, newValue) => Update((SfListView)bindable));

        internal static readonly BindableProperty HeaderSizeProperty =
            BindableProperty.CreateAttached("HeaderSize", typeof(double), typeof(ListViewExt), 0d, propertyChanged: (bindable, oldValue, newValue) => Update((SfListView)bindable));

        internal static readonly BindableProperty HeaderProperty =
            BindableProperty.CreateAttached("Header", typeof(ViewTemplate), typeof(ListViewExt), null, propertyChanged: (bindable, oldValue, newValue) => Update((SfListView)bindable));

        internal static void SetSubItemCount(SfListView listView, int count) => listView.SetValue(SubItemCountProperty, count);

        internal static void SetDataTemplate(SfListView listView, ViewTemplate template) => listView.SetValue(DataTemplateProperty, template);

        internal static void SetHeaderSize(SfListView listView, double size) => listView.SetValue(HeaderSizeProperty, size);

        internal static void SetHeader(SfListView listView, ViewTemplate template) => listView.SetValue(HeaderProperty, template);

        private static void Update(SfListView listView)
        {
            var header = (ViewTemplate?)listView.GetValue(HeaderProperty);
            var data = (ViewTemplate?)listView.GetValue(DataTemplateProperty);
            var headerSize = (double)listView.GetValue(HeaderSizeProperty);
            int count = (int)listView.GetValue(SubItemCountProperty);
            if (count > 0)
            {
                listView.MaximumHeightRequest = headerSize + (count * listView.ItemSize);
            }

            if (header != null && data != null)
            {
                listView.ItemTemplate = new HeaderTemplateSelector(listView, header, data, headerSize);
            }
        }

        private sealed class HeaderTemplateSelector : DataTemplateSelector
        {
            private readonly SfListView listView;

            private readonly DataTemplate header;

            private readonly DataTemplate data;

            internal HeaderTemplateSelector(SfListView listView, ViewTemplate header, ViewTemplate data, double headerSize)
            {
                this.listView = listView;
                this.header = new DataTemplate(() =>
                {
                    var view = header.View;
                    view.MinimumHeightRequest = headerSize;
                    return view;
                });
                this.data = new DataTemplate(() => data.View);
            }

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                return Equals(item, this.listView.ItemsSource?.Cast<object>().FirstOrDefault()) ? this.header : this.data;
            }
        }
    }
}
