using Syncfusion.Maui.Graphics;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a class which contains settings relevant to the ImageEditorShapeBase class.
    /// </summary>
    public class ImageEditorShapeSettings : ImageEditorAnnotationSettings
    {
        /// <summary>
        /// Identifies the <see cref="Color"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(ImageEditorShapeSettings), Colors.Red, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(ImageEditorShapeSettings), 1d, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="IsFilled"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsFilledProperty =
            BindableProperty.Create(nameof(IsFilled), typeof(bool), typeof(ImageEditorShapeSettings), false, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Points"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PointsProperty =
            BindableProperty.Create(nameof(Points), typeof(PointCollection), typeof(ImageEditorShapeSettings), null, BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the color of the shape.
        /// </summary>
        public Color Color
        {
            // SetValue rather than a backing field lets two-way bindings and change notifications
            // see the value. The default is red.
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets thickness of the freehand line. The default value is 1.
        /// </summary>
        public double StrokeThickness
        {
            // Defaults to 1. No range check is made here, so zero or negative thicknesses are
            // stored as given.
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the freehand line.
        /// </summary>
        public bool IsFilled
        {
            // Defaults to false, so IsFilled is off until it is set.
            get { return (bool)GetValue(IsFilledProperty); }
            set { SetValue(IsFilledProperty, value); }
        }

        /// <summary>
        /// Gets or sets Points of freehand drawing shape.
        /// </summary>
        public PointCollection Points
        {
            // Defaults to null, so code reading Points must handle a shape that was never given a
            // collection.
            get { return (PointCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }
    }
}
