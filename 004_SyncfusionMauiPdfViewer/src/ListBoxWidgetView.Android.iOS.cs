/*
 * Shows a PDF list box field as a vertical, scrollable stack of item views. The stack is built on
 * the first size allocation. At that point the selected items are marked, and a handler on the
 * field's SelectedIndexes collection re-marks them and repaints after later changes. Every
 * allocation resizes the scroll view to the field's bounds and gives the stack a shadow. An
 * ItemHeight change resizes each item in place, and any other property change repaints.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Specialized;
using System.Linq;
using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Widget that displays the listbox related items.
    /// </summary>
    internal class ListBoxWidgetView : FormWidgetView
    {
        #region Fields

        private bool isInEditMode;
        Microsoft.Maui.Controls.VerticalStackLayout? stackLayout;
        Microsoft.Maui.Controls.ScrollView? scrollView;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListBoxWidgetView"/> class.
        /// </summary>
        /// <param name="widget">The widget.</param>
        internal ListBoxWidgetView(FormWidget widget) : base(widget)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting this also calls SetScrollViewState.
        /// </summary>
        internal bool IsInEditMode
        {
            set
            {
                isInEditMode = value;
                SetScrollViewState();
            }            
        }

        #endregion

        #region methods

        /// <summary>
        /// Sets the state of the scroll view.
        /// </summary>
        private void SetScrollViewState()
        {

        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            ListBoxFormField? listBoxField = (Widget.Field as ListBoxFormField);
            this.stackLayout = new Microsoft.Maui.Controls.VerticalStackLayout() 
            { 
                Spacing = 0, 
                BackgroundColor = Colors.White,               
            };
            // The scroll view is vertical and anchored at the start on both axes.
            this.scrollView = new Microsoft.Maui.Controls.ScrollView { Content = stackLayout, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start,Orientation = ScrollOrientation.Vertical };                    
            this.Add(scrollView);
            
            // Item i is placed at Y = ItemHeight × i, with the field's width and a height of 25.
            // For example, with an ItemHeight of 20, the third item sits at Y 40.
            for (int i = 0; i < listBoxField!.Items!.Count; i++)
            {
                ListBoxItemView items = new ListBoxItemView(listBoxField,
                    listBoxField.Items![i] as string,
                    new Rect(0, listBoxField.ItemHeight * i, listBoxField.Bounds.Width, 25.0f));
                stackLayout.Add(items);
            }
            stackLayout.BackgroundColor = Colors.White;
        }
        private void SelectedItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            SetSelectedItems();
            InvalidateDrawable();
        }
        #endregion

        #region override methods

        internal override void OnFieldPropertyChanged(string propertyName)
        {
            if (propertyName == "ItemHeight")
            {
                for (int i = 0; i < stackLayout?.Count; i++)
                {
                    (stackLayout[i] as ListBoxItemView)!.SetItemHeight((Widget.Field as ListBoxFormField)!.ItemHeight, i);
                }
            }
            else
                base.OnFieldPropertyChanged(propertyName);
        }
        private void SetSelectedItems()
        {
            // Nothing is marked when the stack is empty or SelectedIndexes is null. The stack must
            // already be built, so this runs only after Initialize.
            if (stackLayout!.Count > 0)
            {
                var selectedItems = (Widget.Field as ListBoxFormField)!.SelectedIndexes;
                if (selectedItems != null)
                {
                    for (int i = 0; i < stackLayout.Count; i++)
                    {
                        // Multi-select marks every index listed in SelectedIndexes. Single-select
                        // marks only the item at the first listed index. For example,
                        // single-select with [2,0] selects item 2 and clears the others.
                        if ((Widget.Field as ListBoxFormField)!.IsMultiSelect && selectedItems.Contains(i))
                        {
                            (stackLayout[i] as ListBoxItemView)!.IsSelected = true;
                        }
                        else if (selectedItems.Count > 0 && (!(Widget.Field as ListBoxFormField)!.IsMultiSelect) && selectedItems[0] == i)
                        {
                            (stackLayout[i] as ListBoxItemView)!.IsSelected = true;
                        }
                        else
                        {
                            (stackLayout[i] as ListBoxItemView)!.IsSelected = false;
                        }
                    }
                }
            }
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // A null scroll view marks the first allocation. The stack is built and the collection
            // handler attached only then, so the handler is never attached twice.
            if (scrollView == null)
            {
                Initialize();
                SetSelectedItems();
                (Widget.Field as ListBoxFormField)!.SelectedIndexes!.CollectionChanged += SelectedItems_CollectionChanged;
            }
            scrollView!.WidthRequest = Widget.Field.Bounds.Width;
            scrollView.HeightRequest = Widget.Field.Bounds.Height;
            // A new shadow is made on each allocation: black, offset (2,2), radius 5, opacity 0.8.
            Shadow shadow = new Shadow();
            shadow.Brush = Brush.Black;
            shadow.Offset = new Point(2, 2);
            shadow.Radius = 5;
            shadow.Opacity = 0.8f;
            
            stackLayout!.Shadow = shadow;
        }
        #endregion
    }
}
