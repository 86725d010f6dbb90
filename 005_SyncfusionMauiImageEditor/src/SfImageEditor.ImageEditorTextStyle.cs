using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Themes;
using Font = Microsoft.Maui.Font;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
	/// The class holds properties that represents the text style.
	/// </summary>
    public class ImageEditorTextStyle : BindableObject, ITextElement
    {
        /// <summary>
        /// Identifies the <see cref="TextColorProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ImageEditorTextStyle), Colors.Red, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="FontSizeProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ImageEditorTextStyle), 12d, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="FontFamilyProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(ImageEditorTextStyle), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="FontAttributesProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ImageEditorTextStyle), default, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="FontAutoScalingEnabledProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontAutoScalingEnabledProperty = BindableProperty.Create(nameof(FontAutoScalingEnabled), typeof(bool), typeof(ImageEditorTextStyle), true, BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the text color of annotation.
        /// </summary>
        public Color TextColor
        {
            // Defaults to red. Every property in this class is two-way, so UI bound to the style
            // can write back into it.
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public double FontSize
        {
            // Defaults to 12. No lower bound is applied here, so zero or negative sizes are stored
            // as given.
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        public string FontFamily
        {
            get { return (string)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font attributes.
        /// </summary>
        public FontAttributes FontAttributes
        {
            // The default is the enum's zero value, FontAttributes.None, so text is neither bold
            // nor italic until this is set.
            get { return (FontAttributes)GetValue(FontAttributesProperty); }
            set { SetValue(FontAttributesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font auto scaling enabled.
        /// </summary>
        public bool FontAutoScalingEnabled
        {
            // Defaults to true. The ITextElement change callbacks below do nothing. A font change
            // is therefore picked up only when Font is read again, which rebuilds it from the
            // current values.
            get { return (bool)GetValue(FontAutoScalingEnabledProperty); }
            set { SetValue(FontAutoScalingEnabledProperty, value); }
        }

        /// <inheritdoc/>
        Font ITextElement.Font => this.ToFont();

        /// <inheritdoc/>
        void ITextElement.OnFontAttributesChanged(FontAttributes oldValue, FontAttributes newValue)
        {
            // Not used.
        }

        /// <inheritdoc/>
        void ITextElement.OnFontChanged(Font oldValue, Font newValue)
        {
            // Not used.
        }

        /// <inheritdoc/>
        void ITextElement.OnFontFamilyChanged(string? oldValue, string? newValue)
        {
            // Not used.
        }

        /// <inheritdoc/>
        void ITextElement.OnFontSizeChanged(double oldValue, double newValue)
        {
            // Not used.
        }

        /// <inheritdoc/>
        void ITextElement.OnFontAutoScalingEnabledChanged(bool oldValue, bool newValue)
        {
            // Not used.
        }
    }
}
