using System.ComponentModel;
using System.Diagnostics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a class that hold the holds the toolbar item properties.
    /// </summary>
    public class ImageEditorToolbar : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Orientaion"/> bindable property.
        /// </summary>
        public static readonly BindableProperty OrientaionProperty =
            BindableProperty.Create(nameof(Orientaion), typeof(ToolbarOrientation), typeof(ImageEditorToolbar), ToolbarOrientation.Horizontal, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Position"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(ToolbarPosition), typeof(ImageEditorToolbar), ToolbarPosition.Bottom, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Size"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(double), typeof(ImageEditorToolbar), 40d, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IsVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ImageEditorToolbar), false, BindingMode.TwoWay, propertyChanged: OnIsVisibleChanged);

        /// <summary>
        /// Identifies the <see cref="ToolbarItems"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarItemsProperty =
            BindableProperty.Create(nameof(ToolbarItems), typeof(List<IImageEditorToolbarItem>), typeof(ImageEditorToolbar), null, BindingMode.TwoWay);

        /// <summary>
        /// A value indicating the Name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? name;

        /// <summary>
        /// A value indicating the view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private View? toolbarView;

        /// <summary>
        /// Gets or sets a value indicating how items will be arranged in the toolbar.
        /// </summary>
        public ToolbarOrientation Orientaion
        {
            // Defaults to horizontal.
            get { return (ToolbarOrientation)GetValue(OrientaionProperty); }
            set { SetValue(OrientaionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the position where the toolbar will be placed.
        /// </summary>
        public ToolbarPosition Position
        {
            get { return (ToolbarPosition)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the size of the toolbar height or width based on its orientation.
        /// The default value of the <see cref="Size"/> property is 40.
        /// </summary>
        public double Size
        {
            // Height for a horizontal toolbar and width for a vertical one. The default is 40.
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar is visible or not.
        /// </summary>
        public bool IsVisible
        {
            // Defaults to false. A change is pushed to the toolbar view and to the item views in
            // OnIsVisibleChanged.
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a collection holding the toolbar items to be placed in the toolbar.
        /// </summary>
        public List<IImageEditorToolbarItem>? ToolbarItems
        {
            // Null by default. Every method here that walks the list skips a null list.
            get { return (List<IImageEditorToolbarItem>?)GetValue(ToolbarItemsProperty); }
            set { SetValue(ToolbarItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the Name.
        /// </summary>
        internal string? Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar holds the items that lead the editor's toolbars.
        /// </summary>
        internal bool IsLeadingToolbarItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the View.
        /// </summary>
        internal View? ToolbarView
        {
            // Null until assigned. While it is null, a visibility change only reaches the item
            // views.
            get
            {
                return toolbarView;
            }

            set
            {
                toolbarView = value;
            }
        }

        /// <summary>
        /// Gets the toolbar's items, with the items of its groups in place of the groups.
        /// </summary>
        internal IEnumerable<ImageEditorToolbarItem> GetToolbarItems() =>
            ToolbarItems?.SelectMany(item => item is ImageEditorToolbarGroupItem group ? group.Items ?? [] : item is ImageEditorToolbarItem toolbarItem ? [toolbarItem] : []) ?? [];

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Pushes this object's context down so item bindings resolve against the same source.
            // This only runs when the context changes, so items added to the list later keep their
            // own context until the next change. The cast throws InvalidCastException for an item
            // that is not a BindableObject.
            if (ToolbarItems != null)
            {
                foreach (var item in ToolbarItems)
                {
                    ((BindableObject)item).BindingContext = BindingContext;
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
            // The toolbar view is updated first, and the enclosing layout is told to update only
            // after its visibility has changed. This lets the layout see the new state.
            if (bindable is ImageEditorToolbar imageEditorToolbar)
            {
                if (imageEditorToolbar.ToolbarView is View view)
                {
                    view.IsVisible = (bool)newValue;
                    // FindParent yields null when the view is not inside a ToolbarLayout, hence
                    // the null-conditional call.
                    var toolbarLayout = view.FindParent<ToolbarLayout>();
                    toolbarLayout?.UpdateLayout();
                }

                if (imageEditorToolbar.ToolbarItems != null)
                {
                    // OfType passes only plain items, so group items are skipped. Only each item's
                    // View is toggled; the item's own IsVisible property keeps its old value, and
                    // its change handler does not run.
                    foreach (var item in imageEditorToolbar.ToolbarItems.OfType<ImageEditorToolbarItem>())
                    {
                        if (item.View != null)
                        {
                            item.View.IsVisible = (bool)newValue;
                        }
                    }
                }
            }
        }
    }
}
