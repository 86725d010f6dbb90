using Microsoft.Maui.Controls;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Settings for text annotations, layered on the shared annotation settings. Unless changed,
    /// text is centred and editable on a transparent background.
    /// </summary>
    public class ImageEditorTextSettings : ImageEditorAnnotationSettings
    {
        /// <summary>
        /// Identifies the <see cref="TextStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(ImageEditorTextStyle), typeof(ImageEditorTextSettings), null, BindingMode.TwoWay, defaultValueCreator: bindable => new ImageEditorTextStyle());

        /// <summary>
        /// Identifies the <see cref="TextAlignment"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(ImageEditorTextSettings), TextAlignment.Center, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IsEditable"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsEditableProperty =
            BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(ImageEditorTextSettings), true, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Background"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(ImageEditorTextSettings), new SolidColorBrush(Colors.Transparent), BindingMode.TwoWay);

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEditorTextSettings"/> class.
        /// </summary>
        public ImageEditorTextSettings() : base()
        {
        }

        /// <summary>
        /// Gets or sets the text style for annotation.
        /// </summary>
        public ImageEditorTextStyle TextStyle
        {
            // The default ImageEditorTextStyle is created per settings object by the property's
            // default value creator, so changing its members affects only that object.
            get { return (ImageEditorTextStyle)GetValue(TextStyleProperty); }
            set { SetValue(TextStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text alignment for annotation.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ImageEditorTextSettings"/> is editable.
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background for annotation.
        /// </summary>
        public Brush Background
        {
            // The default transparent brush is also a single instance shared by every settings
            // object that keeps the default.
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }
    }
}
