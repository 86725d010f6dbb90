using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Defines the behavior of the TextSelectionContextMenu
    /// </summary>
    internal class TextSelectionContextMenu : ContentView, IThemeElement
    {
        #region Fields

        /// <summary>
        /// To store the list of items provided
        /// </summary>
        internal List<string> items = new();
        
        internal List<string>? moreOptions;

        internal StackLayout? contentLayout;

        private StackOrientation orientation = StackOrientation.Horizontal;

        private int spacing = 4;

        private Thickness padding = new(10, 5);

        private double _cornerRadius = 8;

        private Color? _contextMenuBackGroundColor;

        private Color? _separatorBackgroundColor;

        private Color? _contextMenuBorderBackgroundColor;

        private Color? _moreOptionsBorderBackgroundColor;

        #endregion

        #region Events

        /// <summary>
        /// To hold the selected item in the PDF viewer text selection context menu 
        /// </summary>
        internal event EventHandler<ItemTappedEventArgs>? ItemTapped;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the corner radius of the border around the button
        /// </summary>
        internal double CornerRadius
        {
            set => _cornerRadius = value;
        }

        /// <summary>
        /// Hold the orientation of the items inside the TextSelectionContextMenu
        /// </summary>
        internal StackOrientation ItemsOrientation
        {
            set => orientation= value;
        }

        internal Color? ContextMenuBackGroundColor
        {
            set => _contextMenuBackGroundColor = value;
        }

        internal Color? SeparatorBackgroundColor
        {
            set => _separatorBackgroundColor = value;
        }

        internal Color? ContextMenuBorderBackgroundColor
        {
            set => _contextMenuBorderBackgroundColor = value;
        }

        internal Color? MoreOptionsBorderBackgroundColor
        {
            set => _moreOptionsBorderBackgroundColor = value;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TextSelectionContextMenu"/> class
        /// </summary>
        internal TextSelectionContextMenu()
        {
            // The layout has to exist before ApplyDynamicStyles runs, or the null check there
            // would skip its spacing, orientation and background.
            contentLayout = new StackLayout();
            Content = contentLayout;
            ApplyDynamicStyles();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to handle the items
        /// </summary>
        /// <param name="items">The items to be rendered in the control</param>
        internal void AddItems(List<string> items)
        {
            // Items are appended, not replaced, so call Clear first to rebuild the menu. A
            // duplicate string gives a second label with the same text.
            this.items.AddRange(items);
            foreach (var item in items)
            {
                AddItem(item);
            }

            // The colour and orientation setters only store values, and this call is what applies
            // them. Values set after construction therefore show only once items are added or the
            // theme changes.
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Method to add a label and it is gesture recognizers
        /// </summary>
        /// <param name="item">The label to be added</param>
        private void AddItem(string item)
        {
            // Thickness(10, 5) puts 10 on the left and right and 5 on the top and bottom of each
            // label's text. The 4 spacing of the layout then separates neighbouring labels.
            GestureLabel label = new()
            {
                Text = item,
                Padding = padding,
                FontSize = 14,
            };
            label.PointerPressed += this.ItemClicked;
            this.contentLayout?.Children.Add(label);
        }

        /// <summary>
        /// Method to apply dynamic styles
        /// </summary>
        private void ApplyDynamicStyles()
        {
            // The 2-unit padding lets this view's border colour show as a 2-unit frame around the
            // content layout's own background.
            Padding = new Thickness(2);
            Background = _contextMenuBorderBackgroundColor;
            if (contentLayout != null)
            {
                this.contentLayout.Background = _contextMenuBackGroundColor;
                this.contentLayout.Spacing = this.spacing;
                this.contentLayout.Orientation = this.orientation;
                contentLayout.VerticalOptions = LayoutOptions.Center;
                contentLayout.HorizontalOptions = LayoutOptions.Center;
            }
        }

        /// <summary>
        /// Method to handle the item clicked event
        /// </summary>
        /// <param name="sender">Sender argument</param>
        /// <param name="e">To hold the event data</param>
        private void ItemClicked(object? sender, EventArgs e)
        {
            if (sender is GestureLabel label)
            {
                if (!string.IsNullOrEmpty(label.Text))
                {
                    // Labels with empty text raise no ItemTapped. Once the handlers have run, the
                    // label goes back to its normal colours.
                    this.ItemTapped?.Invoke(this, new ItemTappedEventArgs(label.Text));
                    label.ClearBackground();
                }
            }
        }

        /// <summary>
        /// To clear the items
        /// </summary>
        internal void Clear()
        {
            this.items.Clear();
            contentLayout?.Children.Clear();
            // Clear also empties the more-options list, so a rebuilt menu starts with none.
            CollapseMoreOptions();
        }

        /// <summary>
        /// To collapse the more options
        /// </summary>
        internal void CollapseMoreOptions()
        {
            moreOptions?.Clear();
        }

        /// <summary>
        /// Invoked when the control theme is changed
        /// </summary>
        /// <param name="oldTheme">The current theme.</param>
        /// <param name="newTheme">The new theme to be applied.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // The stored colours are dropped before restyling, so a theme switch discards colours
            // set through the setters.
            _contextMenuBackGroundColor = null;
            _separatorBackgroundColor = null;
            _contextMenuBorderBackgroundColor = null;
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Invoked when the common theme is changed
        /// </summary>
        /// <param name="oldTheme">The current theme.</param>
        /// <param name="newTheme">The new theme to be applied.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            // This matches OnControlThemeChanged, so either theme event leaves the menu in the
            // same state.
            _contextMenuBackGroundColor = null;
            _separatorBackgroundColor = null;
            _contextMenuBorderBackgroundColor = null;
            ApplyDynamicStyles();
        }

        #endregion
    }
}
