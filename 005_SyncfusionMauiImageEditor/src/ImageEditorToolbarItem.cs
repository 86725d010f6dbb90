using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a class that provided properties for toolbar item.
    /// </summary>
    public class ImageEditorToolbarItem : BindableObject, IImageEditorToolbarItem
    {
        /// <summary>
        /// Identifies the <see cref="IsVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ImageEditorToolbarItem), false, BindingMode.TwoWay, propertyChanged: OnIsVisibleChanged);

        /// <summary>
        /// Identifies the <see cref="IsEnabled"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty =
            BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(ImageEditorToolbarItem), false, BindingMode.TwoWay, propertyChanged: OnIsEnabledChanged);

        /// <summary>
        /// Identifies the <see cref="ShowTooltip"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowTooltipProperty =
            BindableProperty.Create(nameof(ShowTooltip), typeof(bool), typeof(ImageEditorToolbarItem), false, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Name"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(ImageEditorToolbarItem), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="View"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create(nameof(View), typeof(View), typeof(ImageEditorToolbarItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="SubToolbars"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SubToolbarsProperty =
            BindableProperty.Create(nameof(SubToolbars), typeof(List<ImageEditorToolbar>), typeof(ImageEditorToolbarItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="SubToolbarOverlay"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SubToolbarOverlayProperty =
            BindableProperty.Create(nameof(SubToolbarOverlay), typeof(bool), typeof(ImageEditorToolbarItem), true, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ImageEditorToolbarItem), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// A value indicating the toolbarItem.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SfToolbarItem? toolbarItem;

        /// <summary>
        /// Gets or sets a value indicating the Name.
        /// </summary>
        public string? Name
        {
            // The default is an empty string, not null, although the type allows null.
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
        /// Gets or sets a value indicating the Text.
        /// </summary>
        public string? Text
        {
            // The default is an empty string.
            get
            {
                return (string?)GetValue(TextProperty);
            }

            set
            {
                SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the visibility of item.
        /// </summary>
        public bool IsVisible
        {
            // Defaults to false. A change has no effect on screen while View is null.
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the enabled status of item.
        /// </summary>
        public bool IsEnabled
        {
            // Defaults to false. A change has no effect on screen while View is null.
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the ShowTooltip.
        /// </summary>
        public bool ShowTooltip
        {
            // Defaults to false.
            get { return (bool)GetValue(ShowTooltipProperty); }
            set { SetValue(ShowTooltipProperty, value); }
        }

        /// <summary>
        /// Gets or sets the view of item.
        /// </summary>
        public View? View
        {
            // Null by default. The visibility, enabled and Color handling all depend on it being
            // set.
            get { return (View?)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating the collection of sub toolbars .
        /// </summary>
        public List<ImageEditorToolbar>? SubToolbars
        {
            // Null by default. When the binding context changes, each sub toolbar receives the new
            // context.
            get { return (List<ImageEditorToolbar>?)GetValue(SubToolbarsProperty); }
            set { SetValue(SubToolbarsProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating the Sub toolbar will be hidden or not.
        /// </summary>
        public bool SubToolbarOverlay
        {
            // Defaults to true.
            get { return (bool)GetValue(SubToolbarOverlayProperty); }
            set { SetValue(SubToolbarOverlayProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the ToolbarItem.
        /// </summary>
        internal SfToolbarItem? ToolbarItem
        {
            get
            {
                return toolbarItem;
            }

            // Links both ways by giving the SfToolbarItem a back reference to this item. Assigning
            // null clears only this side, so the previous SfToolbarItem still points here.
            set
            {
                toolbarItem = value;
                if (toolbarItem != null)
                {
                    toolbarItem.ToolbarItem = this;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        internal Color? Color
        {
            // The colour is applied only to the three option views listed below. For any other
            // view, or a null View, it is dropped, and since there is no getter nothing is stored.
            set
            {
                if (View is ImageEditorCropOption imageEditorCropOption)
                {
                    imageEditorCropOption.IconColor = value;
                }
                else if (View is ImageEditorEffectOption imageEditorEffectOption)
                {
                    imageEditorEffectOption.IconColor = value;
                }
                else if (View is ImageEditorAnnotationOption imageEditorAnnotationOption)
                {
                    imageEditorAnnotationOption.IconColor = value;
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Both the item view and every sub toolbar share this item's context. Each sub toolbar
            // then passes it on to its own items.
            if (View != null)
            {
                View.BindingContext = BindingContext;
            }

            if (SubToolbars != null)
            {
                foreach (var item in SubToolbars)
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
            // Nothing happens while View is null, including the unselect below.
            if (bindable is ImageEditorToolbarItem imageEditorToolbarItem)
            {
                if (imageEditorToolbarItem.View != null)
                {
                    imageEditorToolbarItem.View.IsVisible = (bool)newValue;
                    // Hiding also unselects, so a hidden item cannot stay selected. Showing an
                    // item does not reselect it.
                    if (!(bool)newValue)
                    {
                        imageEditorToolbarItem.ToolbarItem?.Unselect();
                    }
                }
            }
        }

        /// <summary>
        /// Called when IsEnable changed.
        /// </summary>
        /// <param name="bindable">The Bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnIsEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The pattern match both guards the type and unboxes the value. A value that is not a
            // bool is ignored.
            if (bindable is ImageEditorToolbarItem imageEditorToolbarItem && newValue is bool newIsEnabled)
            {
                if (imageEditorToolbarItem.View != null)
                {
                    imageEditorToolbarItem.View.IsEnabled = newIsEnabled;
                    if (!newIsEnabled)
                    {
                        // Disabling first hides the overlay and then clears the selection. Both
                        // calls are skipped when ToolbarItem is null.
                        imageEditorToolbarItem.ToolbarItem?.ShowHideOverlay(false);
                        imageEditorToolbarItem.ToolbarItem?.Unselect();
                    }
                }
            }
        }
    }
}
