/*
 * Renders one row of a stamp list: a grid whose star-width first column holds the selection border
 * passed in and whose auto-width second column holds a small round delete button. Four themed
 * colours are bound through DynamicResourceHelper and read once to style the button and the row
 * background; the bindings are recreated on each theme change once a platform view exists.
 * Pressing the button raises DeleteClicked with the row as sender.
 */
using System;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StampListItemView : Grid, ITouchListener, IThemeElement
    {
        #region Events

        /// <summary>
        /// Raised with the row itself as sender, so a subscriber can tell which row to remove; the
        /// click's event args are passed on unchanged.
        /// </summary>
        internal event EventHandler? DeleteClicked;

        #endregion

        #region BindableProperty

        private static readonly BindableProperty StampListViewDeleteButtonTextColorProperty =
            BindableProperty.Create(nameof(StampListViewDeleteButtonTextColor), typeof(Color), typeof(ToolbarItem), null);

        private static readonly BindableProperty StampListViewItemHoverColorProperty =
            BindableProperty.Create(nameof(StampListViewItemHoverColor), typeof(Color), typeof(ToolbarItem), null);

        private static readonly BindableProperty StampListViewItemPressedColorProperty =
            BindableProperty.Create(nameof(StampListViewItemPressedColor), typeof(Color), typeof(ToolbarItem), null);

        private static readonly BindableProperty StampListViewBackgroundColorProperty =
            BindableProperty.Create(nameof(StampListViewBackgroundColor), typeof(Color), typeof(ToolbarItem),null);

        #endregion

        #region Constructor
        /// <summary>
        /// Initialize the constructor
        /// </summary>
        internal StampListItemView(View selectionBorder)
        {
            // The button starts with Opacity 0, is 35 by 35 with corner radius 17 so it looks
            // round, and takes its glyph from the font named by Constants.s_microsoftMDL2Assets.
            MaterialButton deleteButton = new MaterialButton
            {
                Text = "\xE700",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Opacity = 0,
                FontSize = 10,
                HeightRequest = 35,
                WidthRequest = 35,
                FontFamily = Constants.s_microsoftMDL2Assets,
                CornerRadius = 17,
                Background = new SolidPaint(Colors.Transparent),
                Padding = 0,
                BorderWidth = 0
            };

            // The bindings are created before the GetValue reads below, so the casts see theme
            // values rather than the null default.
            var helper = new DynamicResourceHelper(this,
                 StampListViewDeleteButtonTextColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ButtonTextColor);
            helper = new DynamicResourceHelper(this,
                 StampListViewItemHoverColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ToolbarViewItemHoverColor);
            helper = new DynamicResourceHelper(this,
                 StampListViewItemPressedColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ToolbarViewItemPressedColor);
            helper = new DynamicResourceHelper(this,
                 StampListViewBackgroundColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ToolbarViewBackgroundColor);

            deleteButton.Clicked += DeleteButton_Clicked;
            // Hover, pressed and text colours are copied into the button once here; later theme
            // changes update the bindable properties but not these copies.
            deleteButton.HoveredBackground = new SolidPaint((Color)this.GetValue(StampListViewItemHoverColorProperty));
            deleteButton.PressedBackground = new SolidPaint((Color)this.GetValue(StampListViewItemPressedColorProperty));
            deleteButton.ButtonTextColorOverrode = (Color)this.GetValue(StampListViewDeleteButtonTextColorProperty);

            // Rows are at least 50 units tall.
            this.MinimumHeightRequest = 50;
            this.Background = (Color)this.GetValue(StampListViewBackgroundColorProperty);
            this.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            this.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            // The selection border takes column 0 by default; only the delete button is moved to
            // column 1.
            this.Children.Add(selectionBorder);
            this.Children.Add(deleteButton);
            deleteButton.SetValue(Grid.ColumnProperty, 1);
        }
        #endregion

        #region Events

        private void DeleteButton_Clicked(object? sender, EventArgs e)
        {
            DeleteClicked?.Invoke(this, e);
        }

        /// <summary>
        /// ITouchListener member; touches on the row trigger no action here.
        /// </summary>
        public void OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets the delete button's text color of StampListItemView.
        /// </summary>
        internal Color StampListViewDeleteButtonTextColor
        {
            set
            {
                this.SetValue(StampListViewDeleteButtonTextColorProperty, value);
            }
        }

        /// <summary>
        /// Sets the item hover color
        /// </summary>
        internal Color StampListViewItemHoverColor
        {
            set
            {
                this.SetValue(StampListViewItemHoverColorProperty, value);
            }
        }

        /// <summary>
        /// Sets the pressed item color
        /// </summary>
        internal Color StampListViewItemPressedColor
        {
            set
            {
                this.SetValue(StampListViewItemPressedColorProperty, value);
            }
        }

        /// <summary>
        /// Sets the background color
        /// </summary>
        internal Color StampListViewBackgroundColor
        {
            set
            {
                this.SetValue(StampListViewBackgroundColorProperty, value);
            }
        }

        #endregion

        #region Interface members
        #region IThemeElement

        private void ApplyDynamicStyles()
        {
            // Returns early until the control has a platform view; after that all four theme
            // bindings are created anew.
            if (this.Handler?.PlatformView == null)
                return;
            var helper = new DynamicResourceHelper(this, StampListViewDeleteButtonTextColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ButtonTextColor);

            helper = new DynamicResourceHelper(this, StampListViewItemHoverColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ToolbarViewItemHoverColor);

            helper = new DynamicResourceHelper(this, StampListViewItemPressedColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ToolbarViewItemPressedColor);

            helper = new DynamicResourceHelper(this, StampListViewBackgroundColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.ToolbarViewBackgroundColor);
        }

        #endregion

        /// <summary>
        /// Control-level and common theme changes both lead to the same rebinding.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();

        }

        #endregion
    }
}
