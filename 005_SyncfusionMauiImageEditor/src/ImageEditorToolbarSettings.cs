using System.Collections.Generic;
using System.Diagnostics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a class that holds the properties of toolbar.
    /// </summary>
    public class ImageEditorToolbarSettings : Element, IThemeElement
    {
        /// <summary>
        /// Identifies the <see cref="Background"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="TextColor"/> bindable property.
        /// </summary>
        [Obsolete("This property is obsolete. use TextColor property in TextStyle instead.", false)]
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, propertyChanged: OnTextColorPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="IconColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IconSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(Size), typeof(ImageEditorToolbarSettings), Size.Zero, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="CropTypes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CropTypesProperty =
            BindableProperty.Create(nameof(CropTypes), typeof(ImageCropType), typeof(ImageEditorToolbarSettings), ImageCropType.Rectangle, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="EffectTypes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EffectsTypesProperty =
            BindableProperty.Create(nameof(EffectTypes), typeof(ImageEffect), typeof(ImageEditorToolbarSettings), ImageEffect.Contrast | ImageEffect.Brightness | ImageEffect.Saturation | ImageEffect.WarmthFilter | ImageEffect.CoolFilter | ImageEffect.BlackAndWhite | ImageEffect.Vintage | ImageEffect.Polaroid | ImageEffect.Hue, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="ColorPalette"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColorPaletteProperty =
            BindableProperty.Create(nameof(ColorPalette), typeof(List<Color>), typeof(ImageEditorToolbarSettings), default(List<Color>), BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Shapes"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShapesProperty =
            BindableProperty.Create(nameof(Shapes), typeof(AnnotationShape), typeof(ImageEditorToolbarSettings), AnnotationShape.Line | AnnotationShape.Rectangle | AnnotationShape.Circle | AnnotationShape.Arrow | AnnotationShape.Text | AnnotationShape.FreehandLine, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="DisabledColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisabledColorProperty =
            BindableProperty.Create(nameof(DisabledColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="ShowTooltip"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowTooltipProperty =
            BindableProperty.Create(nameof(ShowTooltip), typeof(bool), typeof(ImageEditorToolbarSettings), false, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="TextStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(ImageEditorTextStyle), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay, defaultValueCreator: bindable => new ImageEditorTextStyle());

        /// <summary>
        /// Identifies the <see cref="SeparatorIconColor"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty SeparatorIconColorProperty =
            BindableProperty.Create(nameof(SeparatorIconColor), typeof(Color), typeof(ImageEditorToolbarSettings), null, BindingMode.TwoWay);

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEditorToolbarSettings"/> class.
        /// </summary>
        public ImageEditorToolbarSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEditorToolbarSettings"/> class for an editor.
        /// </summary>
        internal ImageEditorToolbarSettings(SfImageEditor imageEditor)
        {
            this.Parent = imageEditor;
        }

        /// <summary>
        /// Gets or sets how the toolbar items are spread along the toolbars.
        /// </summary>
        internal ImageEditorToolbarAlignmentOption AlignmentOption { get; set; }

        /// <summary>
        /// Gets the items of the footer toolbar.
        /// </summary>
        internal List<ImageEditorToolbarItem> FooterToolbarItems { get; } = new List<ImageEditorToolbarItem>();

        /// <summary>
        /// Gets or sets a value indicating the background color of the toolbar.
        /// </summary>
        public Brush Background
        {
            // Null by default. The theme handlers fill it from the theme's dark brush while it is
            // still null.
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the border color of the toolbar.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the color of the text.
        /// </summary>
        [Obsolete("This property is obsolete. use TextColor property in TextStyle instead.")]
        public Color TextColor
        {
            // Obsolete in favour of the TextStyle colour. Every change runs
            // OnTextColorPropertyChanged.
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the color of the icon.
        /// </summary>
        public Color IconColor
        {
            // Null by default. The theme handlers fill it from the primary brush converted to a
            // Color.
            get { return (Color)GetValue(IconColorProperty); }
            set { SetValue(IconColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the icon size of the toolbar items.
        /// </summary>
        public Size IconSize
        {
            // Defaults to Size.Zero.
            get { return (Size)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the crop types.
        /// </summary>
        public ImageCropType CropTypes
        {
            // Defaults to Rectangle.
            get { return (ImageCropType)GetValue(CropTypesProperty); }
            set { SetValue(CropTypesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the effect types.
        /// </summary>
        public ImageEffect EffectTypes
        {
            // Flags value. The default enables all nine effects listed in the property
            // declaration. The backing field is named EffectsTypesProperty.
            get { return (ImageEffect)GetValue(EffectsTypesProperty); }
            set { SetValue(EffectsTypesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color palette.
        /// </summary>
        public List<Color>? ColorPalette
        {
            // Null by default.
            get { return (List<Color>?)GetValue(ColorPaletteProperty); }
            set { SetValue(ColorPaletteProperty, value); }
        }

        /// <summary>
        /// Gets or sets the annotation shapes.
        /// </summary>
        public AnnotationShape Shapes
        {
            // Flags value. The default enables line, rectangle, circle, arrow, text and freehand
            // line.
            get { return (AnnotationShape)GetValue(ShapesProperty); }
            set { SetValue(ShapesProperty, value); }
        }

        /// <summary>
        /// Gets or set a value indicating the disabled color for toolbar items.
        /// </summary>
        public Color DisabledColor
        {
            // Null by default.
            get { return (Color)GetValue(DisabledColorProperty); }
            set { SetValue(DisabledColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the show tooltip.
        /// </summary>
        public bool ShowTooltip
        {
            get { return (bool)GetValue(ShowTooltipProperty); }
            set { SetValue(ShowTooltipProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style for toolbar.
        /// </summary>
        public ImageEditorTextStyle TextStyle
        {
            // The default ImageEditorTextStyle is created per settings object by the property's
            // default value creator.
            get { return (ImageEditorTextStyle)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the separator icon color of the toolbar.
        /// </summary>
        internal Color SeparatorIconColor
        {
            // Null by default.
            get { return (Color)GetValue(SeparatorIconColorProperty); }
            set { SetValue(SeparatorIconColorProperty, value); }
        }

        /// <inheritdoc/>
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            // Leaving a custom theme. Each property below is filled only while it still holds its
            // null default, so colours the app has set are kept.
            if (StyleResourceHelper.IsCustomTheme(oldTheme))
            {
                string syncfusionTheme = string.Empty;
                // Takes resources from the new theme when it is a built-in one. Otherwise it falls
                // back to the common theme name.
                if (StyleResourceHelper.IsTheme(newTheme))
                {
                    syncfusionTheme = newTheme;
                }
                else
                {
                    syncfusionTheme = SfThemeResources.GetCommonThemeName();
                }

                if (StyleResourceHelper.GetResourceValue(syncfusionTheme, SfThemeResources.SyncfusionTextBrushKey) is Brush textColorBrush)
                {
                    if (this.TextColor == null && this.GetValue(TextColorProperty) == TextColorProperty.DefaultValue)
                    {
                        SetValue(TextColorProperty, textColorBrush.ToColor());
                    }
                }

                if (StyleResourceHelper.GetResourceValue(syncfusionTheme, SfThemeResources.SyncfusionDarkDarkBrushKey) is Brush darkColorBrush)
                {
                    if (this.Background == null && this.GetValue(BackgroundProperty) == BackgroundProperty.DefaultValue)
                    {
                        SetValue(BackgroundProperty, darkColorBrush);
                    }
                }

                if (StyleResourceHelper.GetResourceValue(syncfusionTheme, SfThemeResources.SyncfusionPrimaryBrushKey) is Brush primaryColorBrush)
                {
                    if (this.Stroke == null)
                    {
                        // The default is null, so in practice this matches while Stroke is unset.
                        Brush? defaultBrush = StrokeProperty.DefaultValue as Brush;
                        if ((defaultBrush == null && this.GetValue(StrokeProperty) == null) ||
                            (this.GetValue(StrokeProperty) == defaultBrush))
                        {
                            SetValue(StrokeProperty, primaryColorBrush);
                        }
                    }

                    // IconColor reuses the primary brush, converted to a Color.
                    if (this.IconColor == null && this.GetValue(IconColorProperty) == IconColorProperty.DefaultValue)
                    {
                        SetValue(IconColorProperty, primaryColorBrush.ToColor());
                    }
                }
            }

            // Entering a custom theme. Only null properties are filled here, taking values from
            // the theme being left when it is built-in, or else from the common theme.
            if (StyleResourceHelper.IsCustomTheme(newTheme))
            {
                string syncfusionTheme = StyleResourceHelper.IsTheme(oldTheme) ? oldTheme : SfThemeResources.GetCommonThemeName();
                if (StyleResourceHelper.GetResourceValue(syncfusionTheme, SfThemeResources.SyncfusionTextBrushKey) is Brush textColorBrush)
                {
                    if (this.TextColor == null)
                    {
                        SetValue(TextColorProperty, textColorBrush.ToColor());
                    }
                }

                if (StyleResourceHelper.GetResourceValue(syncfusionTheme, SfThemeResources.SyncfusionDarkDarkBrushKey) is Brush darkColorBrush)
                {
                    if (this.Background == null)
                    {
                        SetValue(BackgroundProperty, darkColorBrush);
                    }
                }

                // The primary brush drives both Stroke and IconColor.
                if (StyleResourceHelper.GetResourceValue(syncfusionTheme, SfThemeResources.SyncfusionPrimaryBrushKey) is Brush primaryColorBrush)
                {
                    if (this.Stroke == null)
                    {
                        SetValue(StrokeProperty, primaryColorBrush);
                    }

                    if (this.IconColor == null)
                    {
                        SetValue(IconColorProperty, primaryColorBrush.ToColor());
                    }
                }
            }
        }

        /// <inheritdoc/>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // A colour is replaced only when it is still at its default or still matches the old
            // theme's resource, so colours the app has set survive a theme switch.
            var textColorBrush = StyleResourceHelper.GetResourceValue(newTheme, SfThemeResources.SyncfusionTextBrushKey) as Brush;
            if (textColorBrush != null)
            {
                if ((this.TextColor == null && this.GetValue(TextColorProperty) == TextColorProperty.DefaultValue) || object.Equals(this.GetValue(TextColorProperty),
                        (StyleResourceHelper.GetResourceValue(oldTheme, SfThemeResources.SyncfusionTextBrushKey) as Brush)?.ToColor()))
                {
                    SetValue(TextColorProperty, textColorBrush.ToColor(), true);
                }
            }

            var darkColorBrush = StyleResourceHelper.GetResourceValue(newTheme, SfThemeResources.SyncfusionDarkDarkBrushKey) as Brush;
            if (darkColorBrush != null)
            {
                // Comparing through object uses reference equality. The match holds only when the
                // lookup for the old theme returns the same Brush instance that was stored
                // earlier.
                if (this.Background == null || this.GetValue(BackgroundProperty) == StyleResourceHelper.GetResourceValue(oldTheme, SfThemeResources.SyncfusionDarkDarkBrushKey) as Brush)
                {
                    SetValue(BackgroundProperty, darkColorBrush, true);
                }
            }

            var primaryColorBrush = StyleResourceHelper.GetResourceValue(newTheme, SfThemeResources.SyncfusionPrimaryBrushKey) as Brush;
            if (primaryColorBrush != null)
            {
                // Same reference-equality rule as Background, applied to the primary brush.
                if (this.Stroke == null || this.GetValue(StrokeProperty) == StyleResourceHelper.GetResourceValue(oldTheme, SfThemeResources.SyncfusionPrimaryBrushKey) as Brush)
                {
                    SetValue(StrokeProperty, primaryColorBrush, true);
                }

                // IconColor follows the same primary brush as Stroke, converted to a Color.
                if ((this.IconColor == null && this.GetValue(IconColorProperty) == IconColorProperty.DefaultValue) || this.GetValue(IconColorProperty) ==
                        (StyleResourceHelper.GetResourceValue(oldTheme, SfThemeResources.SyncfusionPrimaryBrushKey) as Brush)?.ToColor())
                {
                    SetValue(IconColorProperty, primaryColorBrush.ToColor(), true);
                }
            }
        }

        /// <summary>
        /// Sets a value the theme gives.
        /// </summary>
        private void SetValue(BindableProperty property, object value, bool isThemeValue)
        {
            this.SetValue(property, value);
        }

        /// <summary>
        /// Called when TextColor changed.
        /// </summary>
        /// <param name="bindable">The Bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Falls back to a fixed colour when the current theme has no text brush.
            bindable.SetMappedPropertyValue(ImageEditorTextStyle.TextColorProperty, newValue as Color ?? StyleResourceHelper.GetResourceValue(StyleResourceHelper.GetCurrentTheme(bindable), SfThemeResources.SyncfusionTextBrushKey)?.ToColor() ?? Color.FromArgb("#DE000000"));
        }

        /// <summary>
        /// Called when BindingContext Changed.
        /// </summary>
        private void SetDynamicResources()
        {
            // Every value below is written unconditionally, so values set earlier by the app are
            // replaced. Each one falls back to a fixed colour when the current theme lacks the
            // resource.
            Trace.WriteLine(this.GetType().Name, $"Setting the dynamic resources for the class {this.GetType().Name}");
            SetValue(TextColorProperty, StyleResourceHelper.GetResourceValue(StyleResourceHelper.GetCurrentTheme(this), SfThemeResources.SyncfusionTextBrushKey)?.ToColor() ?? Color.FromArgb("#DE000000"));
            SetValue(BackgroundProperty, StyleResourceHelper.GetResourceValue(StyleResourceHelper.GetCurrentTheme(this), SfThemeResources.SyncfusionDarkDarkBrushKey) ?? new SolidColorBrush(Color.FromArgb("#242424")));
            SetValue(StrokeProperty, StyleResourceHelper.GetResourceValue(StyleResourceHelper.GetCurrentTheme(this), SfThemeResources.SyncfusionPrimaryBrushKey) ?? new SolidColorBrush(Color.FromArgb("#2196F3")));
            // IconColor comes from the same primary brush that Stroke uses, converted to a Color.
            SetValue(IconColorProperty, (StyleResourceHelper.GetResourceValue(StyleResourceHelper.GetCurrentTheme(this), SfThemeResources.SyncfusionPrimaryBrushKey) as Brush)?.ToColor() ?? Color.FromArgb("#2196F3"));
            // A fresh list on each call, so editing one settings object's palette does not change
            // another's. It holds 33 entries.
            SetValue(ColorPaletteProperty, new List<Color>()
            {
                Color.FromArgb("#000000"),
                Color.FromArgb("#444444"),
                Color.FromArgb("#CCCCCC"),
                Color.FromArgb("#EEEEEE"),
                Color.FromArgb("#F3F3F3"),
                Color.FromArgb("#FFFFFF"),
                Color.FromArgb("#FF0000"),
                Color.FromArgb("#FF8000"),
                Color.FromArgb("#FFFF00"),
                Color.FromArgb("#00FF00"),
                Color.FromArgb("#00FFFF"),
                Color.FromArgb("#0000FF"),
                Color.FromArgb("#8000FF"),
                Color.FromArgb("#FF00FF"),
                Color.FromArgb("#F4CCCC"),
                Color.FromArgb("#FCE5CD"),
                Color.FromArgb("#FFF2CC"),
                Color.FromArgb("#D9EAD3"),
                Color.FromArgb("#D0E0E3"),
                Color.FromArgb("#CFE2F3"),
                Color.FromArgb("#D9D2E9"),
                Color.FromArgb("#EAD1DC"),
                Color.FromArgb("#234F1E"),
                Color.FromArgb("#7F6000"),
                Color.FromArgb("#660000"),
                Color.FromArgb("#783F04"),
                Color.FromArgb("#7F6000"),
                Color.FromArgb("#274E13"),
                Color.FromArgb("#0C343D"),
                Color.FromArgb("#1C4587"),
                Color.FromArgb("#073763"),
                Color.FromArgb("#20124D"),
                Color.FromArgb("#4C1130")
            });
        }
    }
}
