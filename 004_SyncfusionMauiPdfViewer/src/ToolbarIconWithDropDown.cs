/*
 * Builds a rounded toolbar button, 30 units high, that shows an icon glyph next to an expand-more
 * dropdown glyph. Background starts bound to BorderBackground. It is then set directly when
 * BorderBackground changes or a Fluent theme is applied, with BorderBackgroundHover used for a
 * transparent value. Text color is read from the application resource at construction and pushed
 * into both labels by the ToolbarIconTextColor setter. Key-up Next or Prior moves focus through an
 * enclosing CarouselLayout.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using System;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Shapes;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Layouts;
    using Microsoft.Maui.Platform;
    using Syncfusion.Maui.Buttons;
    using Syncfusion.Maui.Core.Carousel;
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Maui.Themes;    
    internal partial class ToolbarIconWithDropDown : ToolbarIcon, IThemeElement, IKeyboardListener
    {                
        public ToolbarIconWithDropDown(string icon = "")
        {
            this.HeightRequest = 30;
            this.Margin = new Thickness(2);
            this.SetBinding(Border.BackgroundProperty, new Binding(nameof(this.BorderBackground), source: this));
            this.StrokeShape = new RoundRectangle() { CornerRadius = 4 };
            var doubleClickGestureRecognizer = new TapGestureRecognizer();
            doubleClickGestureRecognizer.NumberOfTapsRequired = 2;
            this.GestureRecognizers.Add(doubleClickGestureRecognizer);
            // Font size is 14 when ScaleX exceeds 1.0 and 15 otherwise. TextColor takes the
            // getter's value once here, so a later change to the resource is not picked up by this
            // assignment.
            this.IconLabel = new Label()
            {                
                Text = icon,
                FontSize = this.ScaleX > 1.0 ? 14 : 15,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = CommonMethods.GetMediumFontFamily(),
#pragma warning disable CS0618 // Type or member is obsolete
                TextColor = ToolbarIconTextColor,
#pragma warning restore CS0618 // Type or member is obsolete
                Margin = new Thickness(-2, 0, 0, 0)
            };
            // The dropdown glyph has a fixed width of 16 and the same construction-time text color
            // as the icon.
            this.dropDown = new Label()
            {
                WidthRequest = 16,
                Text = CommonMethods.GetPdfViewerIcon("ExpandMorePdfViewerIcon"),                
                FontFamily = CommonMethods.GetMediumFontFamily(),
                VerticalTextAlignment = TextAlignment.Center,
#pragma warning disable CS0618 // Type or member is obsolete
                TextColor = ToolbarIconTextColor,
#pragma warning restore CS0618 // Type or member is obsolete
                Margin = new Thickness(2, 0, 0, 0),
            };            
            // Two equal star columns, with the icon in column 0 and the dropdown set to column 1
            // below. InputTransparent keeps the grid and its labels from taking input themselves.
            this.grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                   new ColumnDefinition{Width = GridLength.Star},
                   new ColumnDefinition{Width = GridLength.Star},
                },
                InputTransparent = true
            };
            this.grid.Children.Add(this.IconLabel);
            this.grid.Children.Add(this.dropDown);
            Grid.SetColumn(this.dropDown, 1);
            this.Content = grid;
            this.PropertyChanging += this.MaterialButton_PropertyChanging;
        }

        public void OnKeyDown(Core.Internals.KeyEventArgs args)
        {
            
        }

        /// <summary>
        /// Acts only for Next and Prior while the parent is a CarouselLayout, moving focus forward
        /// or back toward SfRadioButton elements; other reasons are ignored.
        /// </summary>
        public void OnKeyUp(Core.Internals.KeyEventArgs args)
        {
            if (args.NavigationReason == NavigationReason.Next)
            {
                if (this.Parent is CarouselLayout layout)
                {
                    layout.NavigateToDescendants(this, typeof(SfRadioButton));
                }
            }


            if (args.NavigationReason == NavigationReason.Prior)
            {
                if (this.Parent is CarouselLayout layout)
                {
                    layout.NavigateToAscendants(this, typeof(SfRadioButton));
                }
            }
        }

        /// <summary>
        /// BorderBackground still holds its outgoing value here. A transparent value sets
        /// Background to BorderBackgroundHover, and any other value is copied straight into
        /// Background.
        /// </summary>
        private void MaterialButton_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            if (e.PropertyName == nameof(this.BorderBackground))
            {
                if (this.BorderBackground == Colors.Transparent)
                {
#pragma warning restore CS0618 // Type or member is obsolete
                    this.Background = BorderBackgroundHover;
                }
                else
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    this.Background = this.BorderBackground;
#pragma warning restore CS0618 // Type or member is obsolete
                }
            }
        }

        bool isDisabled;

        #region Methods

        void ApplyNormalStyle()
        {
            this.isDisabled = false;
        }
        void ApplyDisabledStyle()
        {
            this.isDisabled = true;
        }

        /// <summary>
        /// Reads always come from the PdfViewerToolbarItemColor resource, or black without it.
        /// Writes go straight to both labels' TextColor and are not stored, so reading after a
        /// write still returns the resource value.
        /// </summary>
        internal Color ToolbarIconTextColor
        {
            get
            {
                return Application.Current.Resources.TryGetValue("PdfViewerToolbarItemColor", out var color) ? ((Color)color) : Colors.Black;
            }
            set
            {
                this.IconLabel.TextColor = value;
                this.dropDown.TextColor = value;
            }
        }
        /// <summary>
        /// Acts only for the three Fluent names. Background becomes BorderBackground unless that is
        /// transparent, in which case it becomes BorderBackgroundHover.
        /// </summary>
        void ApplyDynamicStyles()
        {
            if (this.ControlThemeName == "FluentDark" || this.ControlThemeName == "FluentLight" || this.ControlThemeName == "Fluent")
            {
                this.Background = this.BorderBackground != Colors.Transparent ? this.BorderBackground : BorderBackgroundHover;
            }
        }
        /// <summary>
        /// Restyles first, then sends "Fluent" to OnCommonThemeChanged and any other new theme name
        /// to ApplyControlTheme.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            this.ApplyDynamicStyles();
            if(newTheme == "Fluent")
            {
                this.OnCommonThemeChanged(oldTheme, newTheme);
            }
            else
            {
                this.ApplyControlTheme();
            }
        }

        /// <summary>
        /// Resolves "Fluent" to FluentDark or FluentLight from the app's requested theme; a null
        /// Application.Current gives FluentLight.
        /// </summary>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            if (newTheme == "Fluent")
            {
                if (Application.Current?.RequestedTheme == AppTheme.Dark)
                {
                    this.ControlThemeName = "FluentDark";
                }
                else
                {
                    this.ControlThemeName = "FluentLight";
                }
            }
        }
        #endregion
    }
}
