/*
 * Builds the zoom-percentage toolbar control in one of two shapes. One is an icon label with an
 * expand-more dropdown in a two-column grid, 30 units high. The other is a lone 12-point label, 32
 * units high, made by the constructor that takes isFontSize. Each constructor either sets the
 * label colors once or binds them to ToolbarIconTextColor, depending on whether the resource color
 * differs from the default light-theme icon color. BorderBackground changes and Fluent themes set
 * Background directly, falling back to BorderBackgroundHover when the value is transparent.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using System;
    using Microsoft.Maui.ApplicationModel;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Shapes;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Layouts;
    using Microsoft.Maui.Platform;
    using Syncfusion.Maui.Buttons;
    using Syncfusion.Maui.Core.Carousel;
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Maui.Themes;    
    internal partial class ToolbarIconWithDropdownforZoomPercentage : ToolbarIcon, IThemeElement, IKeyboardListener
    {        
        public ToolbarIconWithDropdownforZoomPercentage(string icon = "")
        {
            this.HeightRequest = 30;
            this.Margin = new Thickness(2);
            this.SetBinding(Border.BackgroundProperty, new Binding(nameof(this.BorderBackground), source: this));
            this.StrokeShape = new RoundRectangle() { CornerRadius = 4 };
            var doubleClickGestureRecognizer = new TapGestureRecognizer();
            doubleClickGestureRecognizer.NumberOfTapsRequired = 2;
            this.GestureRecognizers.Add(doubleClickGestureRecognizer);
            // The icon label uses a fixed font size of 15 and no margin, unlike the
            // ScaleX-dependent size in the dropdown button.
            this.IconLabel = new Label()
            {                
                Text = icon,
                FontSize = 15,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = CommonMethods.GetMediumFontFamily(),
                Margin = new Thickness(0, 0, 0, 0)
            };            
            this.dropDown = new Label()
            {
                WidthRequest = 16,
                Text = CommonMethods.GetPdfViewerIcon("ExpandMorePdfViewerIcon"),
                FontFamily = CommonMethods.GetMediumFontFamily(),
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 0, 0),
            };           

            // When the resource color is non-null and differs from the default light-theme icon
            // color, such as a custom toolbar color, both labels get it once as a fixed value.
            // Otherwise each label's TextColor is bound to ToolbarIconTextColor on this control.
            if (this.ToolbarIconTextColor != null && this.ToolbarIconTextColor != DefaultLightTheme.ToolbarButtonIconColor)
            {
                IconLabel.TextColor = this.dropDown.TextColor = ToolbarIconTextColor;
            }
            else 
            {
                IconLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(ToolbarIconTextColor), source: this));
                this.dropDown.SetBinding(Label.TextColorProperty, new Binding(nameof(ToolbarIconTextColor), source: this));
            }

            // Two equal star columns, input-transparent so the labels take no input; the dropdown
            // is placed at column 1, row 0.
            this.grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                   new ColumnDefinition{Width = GridLength.Star},
                   new ColumnDefinition{Width = GridLength.Star},
                },
                InputTransparent = true
            };
            this.grid.Add(this.IconLabel);
            this.grid.Add(this.dropDown, 1, 0);
            this.Content = grid;
            this.PropertyChanging += this.MaterialButton_PropertyChanging;
        }

        /// <summary>
        /// Single-label variant with no grid and no dropdown. This constructor never assigns
        /// dropDown, so the ToolbarIconTextColor setter checks for null before writing to it.
        /// </summary>
        public ToolbarIconWithDropdownforZoomPercentage(string icon = "", bool isFontSize=true)
        {
            this.HeightRequest = 32;
            // The number 0 converts to a Thickness of zero on every side.
            this.Margin = 0;          
            this.SetBinding(Border.BackgroundProperty, new Binding(nameof(this.BorderBackground), source: this));
            this.StrokeShape = new RoundRectangle() { CornerRadius = 4 };

            var doubleClickGestureRecognizer = new TapGestureRecognizer();
            doubleClickGestureRecognizer.NumberOfTapsRequired = 2;
            this.GestureRecognizers.Add(doubleClickGestureRecognizer);

            this.IconLabel = new Label()
            {  
                Text = icon,
                FontSize = 12,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = CommonMethods.GetMediumFontFamily(),
                Margin = new Thickness(0, 0, 0, 0)
            };

            // Uses the same rule as the two-label constructor, applied to the one label only.
            if (this.ToolbarIconTextColor != null && this.ToolbarIconTextColor != DefaultLightTheme.ToolbarButtonIconColor)
            {
                IconLabel.TextColor = ToolbarIconTextColor;
            }
            else
            {
                IconLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(ToolbarIconTextColor), source: this));
            }
            // The label itself is the Border's Content, with no grid around it.
            this.Content = this.IconLabel;
            this.PropertyChanging += this.MaterialButton_PropertyChanging;
        }

        public void OnKeyDown(Core.Internals.KeyEventArgs args)
        {
            
        }

        /// <summary>
        /// Handles only Next and Prior, and only under a CarouselLayout parent, moving focus toward
        /// SfRadioButton elements in that direction.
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
        /// Runs before the new BorderBackground is stored. An outgoing transparent value sets
        /// Background to BorderBackgroundHover; otherwise the outgoing value itself becomes
        /// Background.
        /// </summary>
        private void MaterialButton_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            if (e.PropertyName == nameof(this.BorderBackground))
            {
                if (this.BorderBackground == Colors.Transparent)
                {
                    this.Background = BorderBackgroundHover;
                }
                else
                {
                    this.Background = this.BorderBackground;
                }
#pragma warning restore CS0618 // Type or member is obsolete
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
        /// The getter reads the resource each time, with black as the fallback. The setter writes
        /// only to whichever labels exist and stores nothing, so the single-label variant updates
        /// just its label.
        /// </summary>
        internal Color ToolbarIconTextColor
        {
            get
            {
                return Application.Current.Resources.TryGetValue("PdfViewerToolbarItemColor", out var color) ? ((Color)color) : Colors.Black;
            }
            set
            {
                if(this.IconLabel!=null)
                    this.IconLabel.TextColor = value;
                
                if(this.dropDown!=null)
                    this.dropDown.TextColor = value;
            }
        }
        /// <summary>
        /// For any Fluent name, Background is BorderBackground unless that is transparent, in which
        /// case it is BorderBackgroundHover; other themes are left alone.
        /// </summary>
        void ApplyDynamicStyles()
        {
            if (this.ControlThemeName == "FluentDark" || this.ControlThemeName == "FluentLight" || this.ControlThemeName == "Fluent")
            {
                this.Background = this.BorderBackground != Colors.Transparent ? this.BorderBackground : BorderBackgroundHover;
            }
        }

        /// <summary>
        /// Restyles with the current ControlThemeName, then resolves "Fluent" or hands any other
        /// name to ApplyControlTheme.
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
        /// "Fluent" becomes FluentDark under a dark app theme and FluentLight otherwise; other
        /// names leave ControlThemeName as it is.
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
