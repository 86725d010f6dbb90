/*
 * Gives toolbar items a settable IsVisible property. Each change of the value adds the item to, or
 * removes it from, the owning page's ToolbarItems, so hiding an item means taking it out of that
 * collection.
 */
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.Common
{
    public class BindableToolbarItem : Microsoft.Maui.Controls.ToolbarItem
    {
        /// <summary>
        /// The callback fires only when the value changes, so an item keeping the default true is
        /// never added by this code.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(propertyName: nameof(IsVisible),
                returnType: typeof(bool),
                declaringType: typeof(BindableToolbarItem),
                defaultValue: true,
                propertyChanged: OnIsVisibleChanged);

        public bool IsVisible
        {
            set => SetValue(IsVisibleProperty, value);
        }

        static void OnIsVisibleChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            BindableToolbarItem item = bindable as BindableToolbarItem;
            // Only works when the item's parent or grandparent is a ContentPage; otherwise the change is
            // ignored.
            ContentPage contentPage = item?.Parent as ContentPage ?? item?.Parent?.Parent as ContentPage;
            if (contentPage is null)
                return;
            IList<ToolbarItem> toolbarItems = contentPage.ToolbarItems;
            // The Contains checks stop a duplicate add and skip removing an absent item. The edit
            // is queued to the main thread, so it runs after this callback returns.
            if ((bool)newvalue && !toolbarItems.Contains(item))
                MainThread.BeginInvokeOnMainThread(() => toolbarItems.Add(item));
            else if (!(bool)newvalue && toolbarItems.Contains(item))
                MainThread.BeginInvokeOnMainThread(() => toolbarItems.Remove(item));
        }
    }
}
