using System.ComponentModel;
using System.Linq;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a class that provides properties for the toolbar group item.
    /// </summary>
    public class ImageEditorToolbarGroupItem : BindableObject, IImageEditorToolbarItem
    {
        /// <summary>
        /// Identifies the <see cref="Name"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(ImageEditorToolbarGroupItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IsVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ImageEditorToolbarGroupItem), false, BindingMode.TwoWay, propertyChanged: OnIsVisibleChanged);

        /// <summary>
        /// Identifies the <see cref="IsEnabled"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty =
            BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(ImageEditorToolbarGroupItem), false, BindingMode.TwoWay, propertyChanged: OnIsEnableChanged);

        /// <summary>
        /// Identifies the <see cref="Items"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(nameof(Items), typeof(List<ImageEditorToolbarItem>), typeof(ImageEditorToolbarGroupItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Alignment"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AlignmentProperty =
            BindableProperty.Create(nameof(Alignment), typeof(ToolbarGroupItemAlignment), typeof(ImageEditorToolbarGroupItem), ToolbarGroupItemAlignment.Start, BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets a value indicating the Name.
        /// </summary>
        public string? Name
        {
            // Defaults to null.
            get
            {
                return (string?)GetValue(NameProperty);
            }

            set
            {
                SetValue(NameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the visibility of item.
        /// </summary>
        public bool IsVisible
        {
            // Defaults to false. A change is copied to the child items in OnIsVisibleChanged.
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the enabled status of item.
        /// </summary>
        public bool IsEnabled
        {
            // Defaults to false. A change is copied to the child items in OnIsEnableChanged.
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the sub item of the tool bar item.
        /// </summary>
        public List<ImageEditorToolbarItem>? Items
        {
            // Null by default. The handlers below do nothing while it is null.
            get { return (List<ImageEditorToolbarItem>?)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the alignment.
        /// </summary>
        public ToolbarGroupItemAlignment Alignment
        {
            // Defaults to Start.
            get { return (ToolbarGroupItemAlignment)GetValue(AlignmentProperty); }
            set { SetValue(AlignmentProperty, value); }
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Pushes the group's context to each child. Children added after a change keep their
            // own context until the next change.
            if (Items != null)
            {
                foreach (var item in Items)
                {
                    item.BindingContext = BindingContext;
                }
            }
        }

        /// <summary>
        /// Called when IsVisible changed.
        /// </summary>
        /// <param name="bindable">The Bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // This sets each child's IsVisible property rather than its view, so the child's own
            // handler runs and also unselects a child that is hidden.
            if (bindable is ImageEditorToolbarGroupItem imageEditorToolbarGroupItem)
            {
                if (imageEditorToolbarGroupItem.Items != null)
                {
                    // The list is already typed, so OfType here only drops null entries. Without
                    // it, a null entry would throw.
                    foreach (var item in imageEditorToolbarGroupItem.Items.OfType<ImageEditorToolbarItem>())
                    {
                        // Children whose SfToolbarItem does not exist yet are skipped and keep
                        // their own value. They only follow the group on a later change.
                        if (item.ToolbarItem != null)
                        {
                            item.IsVisible = (bool)newValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when IsEnabled changed.
        /// </summary>
        /// <param name="bindable">The Bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnIsEnableChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Like visibility, this sets each child's IsEnabled property. A disabled child's
            // handler then hides its overlay and unselects it.
            if (bindable is ImageEditorToolbarGroupItem imageEditorToolbarGroupItem)
            {
                if (imageEditorToolbarGroupItem.Items != null)
                {
                    foreach (var item in imageEditorToolbarGroupItem.Items.OfType<ImageEditorToolbarItem>())
                    {
                        // Children without an SfToolbarItem are skipped and keep their own value.
                        if (item.ToolbarItem != null)
                        {
                            item.IsEnabled = (bool)newValue;
                        }
                    }
                }
            }
        }
    }
}
