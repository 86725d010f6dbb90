/*
 * Builds a toolbar button as a Border around font-glyph labels, in one of three layouts chosen by
 * the constructor. The first is a single icon whose text color may be bound through a converter.
 * The second is an icon and a name label in a two-column grid. The third is an icon beside a
 * dropdown glyph. Text color comes from the stored toolBarIconColor or else the
 * PdfViewerToolbarItemColor application resource. Theme changes go through OnControlThemeChanged,
 * which restyles via ApplyDynamicStyles and turns "Fluent" into FluentDark or FluentLight. Key-up
 * Next or Prior moves focus through an enclosing CarouselLayout.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using System;
    
    using global::System.Windows;

    using global::Microsoft.Maui.Controls;
    using global::Microsoft.Maui.Controls.Shapes;
    using global::Microsoft.Maui.Graphics;
    using global::Microsoft.Maui.Graphics.Text;
    using global::Microsoft.Maui.Layouts;
    using global::Microsoft.Maui.Platform;
    using global::Syncfusion.Maui.Buttons;
    using global::Syncfusion.Maui.Core;
    using Syncfusion.Maui.Core.Carousel;
    using global::Syncfusion.Maui.Core.Internals;
    using global::Syncfusion.Maui.Themes;    
    internal partial class ToolbarButtonIcon : ToolbarIcon, IThemeElement, IKeyboardListener
    {
        /// <summary>
        /// Single-icon button. When bindingBase is null, the passed color is set once as a fixed
        /// TextColor. Otherwise TextColor is bound to bindingBase's ToolbarIconTextColor through
        /// ColorToCultureInfoConverter. When a color is also passed, it goes to the converter as
        /// its parameter.
        /// </summary>
        public ToolbarButtonIcon(string icon = "", Color color = null, object bindingBase = null)
        {
            // Keeps the passed color, or else captures what the ToolbarIconTextColor getter
            // returns now (the resource color or black). Later reads then return this stored value
            // instead of querying the resources again.
            this.toolBarIconColor = color != null ? color : this.ToolbarIconTextColor;                   
            this.IconLabel = new Label()
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = CommonMethods.GetMediumFontFamily()
            };
            // A detached Label that carries bindingBase as its BindingContext is the binding
            // source, so the path BindingContext.ToolbarIconTextColor reads from bindingBase. It
            // is created before bindingBase is reassigned below, so it keeps the original object.
            var bindingContext = new Label() { BindingContext = bindingBase };
            if (bindingBase != null)
            {                
                if (color != null)
                {
                    // From here bindingBase holds the color handed to the converter. Under
                    // FluentLight or FluentDark it is this icon's ToolbarIconTextColor when that
                    // differs from the default light-theme icon color; in every other case it is
                    // black.
                    bindingBase = ((this.ControlThemeName == "FluentLight" || this.ControlThemeName == "FluentDark") && this.ToolbarIconTextColor != DefaultLightTheme.ToolbarButtonIconColor) ? this.ToolbarIconTextColor : Colors.Black;

                    this.IconLabel.SetBinding(Label.TextColorProperty, new Binding("BindingContext.ToolbarIconTextColor", source: bindingContext, mode: BindingMode.TwoWay, converter: new ColorToCultureInfoConverter(this.IconLabel, bindingBase), converterParameter: color));
                }
                else
                {                    
                    this.IconLabel.SetBinding(Label.TextColorProperty, new Binding("BindingContext.ToolbarIconTextColor", source: bindingContext, mode: BindingMode.TwoWay, converter: new ColorToCultureInfoConverter(this.IconLabel, bindingBase)));
                }
            }
            else
            {
                this.IconLabel.TextColor = color;
            }
            
            this.IconLabel.Text = icon;
            this.Stroke= Colors.Transparent;
            // Background is bound to whatever FontThemeHelper.AppearanceProperty builds from the
            // two hover values. MaterialButton_PropertyChanging sets up the same binding again
            // when BorderBackground changes.
            this.SetBinding(Border.BackgroundProperty,  FontThemeHelper.AppearanceProperty(this, BorderBackgroundHover, ToolbarButtonBackgroundHover));
        }

        private Label iconLabel;

        /// <summary>
        /// If a label is already stored, setting a new one first copies the new label's Margin onto
        /// the old label and then replaces the field. The setter does not remove the old label from
        /// any layout.
        /// </summary>
        internal Label IconLabel { get { return this.iconLabel; } set { if (value != null && this.iconLabel != null) { this.iconLabel.Margin = value.Margin; } this.iconLabel = value; } }

        public void OnKeyDown(Core.Internals.KeyEventArgs args)
        {
           
        }

        /// <summary>
        /// Acts only for Next and Prior, and only while the parent is a CarouselLayout. Next moves
        /// focus toward later SfRadioButton elements and Prior toward earlier ones; any other
        /// reason does nothing.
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
        /// Menu-style item in a grid whose first column sizes to its content and whose second fills
        /// the rest. With isIconFirst true the icon takes the auto column and the name the star
        /// column; otherwise the two swap. The grid is input-transparent, so its labels take no
        /// input themselves.
        /// </summary>
        public ToolbarButtonIcon(string icon, string name, bool isIconFirst)
        {
            this.Margin = new Thickness(0, 0, 0, 8);
            this.SetBinding(Border.BackgroundProperty, new Binding(nameof(this.BorderBackground), source: this));
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                   new ColumnDefinition{Width = GridLength.Auto},
                   new ColumnDefinition{Width = GridLength.Star},
                },
                InputTransparent = true
            };

            this.NameLabel = new Label()
            {
                Text = name,
                FontFamily = CommonMethods.GetMediumFontFamily(),
                FontSize = this.ScaleX > 1.0 ? 13.5 : 14,
                Margin = new Thickness(25,15,18,15),
                VerticalTextAlignment = TextAlignment.Center,
                MinimumHeightRequest = 22
            };



            if (isIconFirst)
            {
                // The label is hidden when icon is null or empty, which leaves the name alone in
                // its column.
                this.IconLabel = new Label()
                {
                    FontFamily = CommonMethods.GetMediumFontFamily(),
                    Text = icon,
                    IsVisible = !string.IsNullOrEmpty(icon),
                    Margin = new Thickness(18, 15, 10, 15),
                    VerticalTextAlignment = TextAlignment.Center,
                };
                grid.Add(this.IconLabel);
                grid.Add(this.NameLabel, 1);
            }
            else
            {
                grid.Add(this.NameLabel);
                this.IconLabel = new Label()
                {
                    FontFamily = CommonMethods.GetMediumFontFamily(),
                    Text = icon,
                    IsVisible = !string.IsNullOrEmpty(icon),
                    Margin = new Thickness(18, 15),
                    VerticalTextAlignment = TextAlignment.Center
                };
                grid.Add(this.IconLabel, 1);
            }

            this.Content = grid;
        }
        /// <summary>
        /// Button with an icon and a dropdown glyph: 22 units high, corner radius 2, with a two-tap
        /// recognizer. The columns are 2* and 1*, so the icon gets two thirds of the width and the
        /// dropdown one third.
        /// </summary>
        public ToolbarButtonIcon(string icon, string dropDownIcon)
        {
            this.HeightRequest = 22;
            this.Margin = new Thickness(2);
            this.SetBinding(Border.BackgroundProperty, new Binding(nameof(this.BorderBackground), source: this));
            this.StrokeShape = new RoundRectangle() { CornerRadius = 2 };
            var doubleClickGestureRecognizer = new TapGestureRecognizer();
            doubleClickGestureRecognizer.NumberOfTapsRequired = 2;
            this.GestureRecognizers.Add(doubleClickGestureRecognizer);
           
            this.IconLabel = new Label()
            {
                FontFamily = CommonMethods.GetMediumFontFamily(),
                Text = icon,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(4, 0, 0, 0)
            };
            this.dropDown = new Label()
            {                
                Text = dropDownIcon,
                FontFamily = CommonMethods.GetMediumFontFamily(),
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 4, 0),
            };

            // Both branches bind the dropdown glyph's color to this button's ToolbarIconTextColor.
            // Only a glyph other than ChevronDownIcon is shrunk to font size 7.
            if (dropDownIcon == CommonMethods.GetPdfViewerIcon("ChevronDownIcon"))
            {
                this.dropDown.SetBinding(Label.TextColorProperty, new Binding(nameof(ToolbarIconTextColor), source: this));
            }
            else
            {
                this.dropDown.FontSize = 7;
                this.dropDown.SetBinding(Label.TextColorProperty, new Binding(nameof(ToolbarIconTextColor), source: this));
            }

            this.grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                   new ColumnDefinition{Width = new GridLength(2,GridUnitType.Star)},
                   new ColumnDefinition{Width = GridLength.Star},
                },
            };
            this.grid.Add(this.IconLabel);
            this.grid.Add(this.dropDown, 1);
            this.Content = grid;
            this.PropertyChanging += this.MaterialButton_PropertyChanging;
        }

        /// <summary>
        /// PropertyChanging is raised before the new value is stored, so BorderBackground here is
        /// the outgoing value. If that value is transparent, Background is bound to the hover
        /// appearance again; otherwise the Background binding is removed.
        /// </summary>
        private void MaterialButton_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            if (e.PropertyName == nameof(this.BorderBackground))
            {
                if (this.BorderBackground == Colors.Transparent)
                {
                    this.SetBinding(Border.BackgroundProperty,  FontThemeHelper.AppearanceProperty(this, BorderBackgroundHover, ToolbarButtonBackgroundHover));
                }
                else
                {
                    this.RemoveBinding(Border.BackgroundProperty);
                }
            }
#pragma warning restore CS0618 // Type or member is obsolete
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

        internal Color toolBarIconColor;
        /// <summary>
        /// Returns the stored color when one is set. Otherwise it returns the
        /// PdfViewerToolbarItemColor application resource, or black when that key is absent. A
        /// value set here takes precedence over the resource from then on.
        /// </summary>
        internal Color ToolbarIconTextColor
        {
            get
            {
                return this.toolBarIconColor != null ? toolBarIconColor : Application.Current.Resources.TryGetValue("PdfViewerToolbarItemColor", out var color) ? ((Color)color) : Colors.Black;
            }
            set
            {
                    this.toolBarIconColor = value;
            }
        }
        /// <summary>
        /// Under a Fluent theme name, Background takes BorderBackground when Icon or name is set;
        /// otherwise the method returns early. Under None, a visible button inside a CarouselLayout
        /// that is navigating forward takes focus and ends that navigation. A button with an Icon
        /// also loses its shadow and, if its stroke is transparent, gets the None-theme stroke.
        /// </summary>
        void ApplyDynamicStyles()
        {
            if (this.ControlThemeName == "FluentDark" || this.ControlThemeName == "FluentLight" || this.ControlThemeName == "Fluent")
            {
                if (this.Icon != null || this.name !=null)
                {
                    this.Background = this.BorderBackground;
                }
                else
                {
                    return;
                }
            }

            if (this.ControlThemeName == "None")
            {                
                if (this.Parent is CarouselLayout layout)
                {
                    if (layout.IsForwardNavigation && this.IsVisible)
                    {
                        this.Focus();
                        layout.EndForwardNavigation();
                    }
                }

                if (this.Icon != null)
                {
                    this.Shadow = null;
                    // Only a stroke that is still transparent is replaced, so a stroke set
                    // elsewhere is kept.
                    if(Equals(this.Stroke, (Brush)Colors.Transparent))
                        this.Stroke = CommonMethods.GetStrokeForNoneTheme();
                   
                }
                else
                {
                    return;
                }
            }

           
        }

        /// <summary>
        /// Restyles first. It then clears the icon label background when there is no Icon, or under
        /// the None theme when there is one; the None case also sets the carousel's navigation
        /// helper color. A new theme of "Fluent" is resolved through OnCommonThemeChanged, and any
        /// other name goes to ApplyControlTheme.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            this.ApplyDynamicStyles();
            if (this.Icon == null)
            {
                this.IconLabel.BackgroundColor = Colors.Transparent;
            }
            else
            {
                if (this.ControlThemeName == "None")
                {                    
                    this.IconLabel.BackgroundColor = Colors.Transparent;
                    if(this.Parent is CarouselLayout layout && layout.NavigationHelper != null)
                    {
                        layout.NavigationHelper.PrimaryColor = Color.FromArgb("#6750A4");
                    }
                }                
            }
            if (newTheme == "Fluent")
            {
                this.OnCommonThemeChanged(oldTheme, newTheme);
            }
            else
            {
                this.ApplyControlTheme();
            }
        }

        /// <summary>
        /// Maps "Fluent" to FluentDark when the app requests the dark theme, and to FluentLight
        /// otherwise, including when Application.Current is null. Any other name leaves
        /// ControlThemeName unchanged.
        /// </summary>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            if (newTheme == "Fluent")
            {
                if (Application.Current?.RequestedTheme == global::Microsoft.Maui.ApplicationModel.AppTheme.Dark)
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
