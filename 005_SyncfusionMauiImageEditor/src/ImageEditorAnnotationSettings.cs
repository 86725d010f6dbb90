using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents a settings for image annotation.
    /// </summary>
    public class ImageEditorAnnotationSettings : BindableObject
    {
        #region Fields

        #region Public Fields

        /// <summary>
        /// Identifies the <see cref="Bounds"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BoundsProperty =
            BindableProperty.Create(
                nameof(Bounds),
                typeof(Rect),
                typeof(ImageEditorAnnotationSettings),
                Rect.Zero);

        /// <summary>
        /// Identifies the <see cref="AllowDrag"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowDragProperty =
            BindableProperty.Create(
                nameof(AllowDrag),
                typeof(bool),
                typeof(ImageEditorAnnotationSettings),
                true);

        /// <summary>
        /// Identifies the <see cref="AllowResize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AllowResizeProperty =
            BindableProperty.Create(
                nameof(AllowResize),
                typeof(bool),
                typeof(ImageEditorAnnotationSettings),
                true);

        /// <summary>
        /// Identifies the <see cref="Opacity"/> bindable property.
        /// </summary>
        public static readonly BindableProperty OpacityProperty =
            BindableProperty.Create(
                nameof(Opacity),
                typeof(double),
                typeof(ImageEditorAnnotationSettings),
                0.5d);

        /// <summary>
        /// Identifies the <see cref="RotationAngle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty RotationAngleProperty =
            BindableProperty.Create(
                nameof(RotationAngle),
                typeof(double),
                typeof(ImageEditorAnnotationSettings),
                0d);

        /// <summary>
        /// Identifies the <see cref="IsRotatable"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsRotatableProperty =
            BindableProperty.Create(
                nameof(IsRotatable),
                typeof(bool),
                typeof(ImageEditorAnnotationSettings),
                true);

        /// <summary>
        /// Identifies the <see cref="Id"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IdProperty =
            BindableProperty.Create(
                nameof(Id),
                typeof(object),
                typeof(ImageEditorAnnotationSettings),
                null);

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the bounds.
        /// </summary>
        /// <value>
        /// The bounds.
        /// </value>
        public Rect Bounds
        {
            // The value goes through SetValue, so a binding or style can also supply it. Left
            // unset, the bounds stay Rect.Zero.
            get
            {
                return (Rect)this.GetValue(BoundsProperty);
            }

            set
            {
                this.SetValue(BoundsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets allowing drag.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow drag]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowDrag
        {
            // Dragging defaults to true.
            get
            {
                return (bool)this.GetValue(AllowDragProperty);
            }

            set
            {
                this.SetValue(AllowDragProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets allowing resize.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow resize]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowResize
        {
            // Resizing defaults to true, the same as dragging.
            get
            {
                return (bool)this.GetValue(AllowResizeProperty);
            }

            set
            {
                this.SetValue(AllowResizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the opacity.
        /// </summary>
        /// <value>
        /// The opacity.
        /// </value>
        public double Opacity
        {
            // No validation or coercion callback is registered, so values outside 0 to 1 are
            // stored as given. Left unset, the opacity is 0.5, not fully opaque.
            get
            {
                return (double)this.GetValue(OpacityProperty);
            }

            set
            {
                this.SetValue(OpacityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        /// <value>
        /// The angle.
        /// </value>
        public double RotationAngle
        {
            // The angle is stored without normalizing, so 450 stays 450 rather than becoming 90.
            // It defaults to 0.
            get
            {
                return (double)this.GetValue(RotationAngleProperty);
            }

            set
            {
                this.SetValue(RotationAngleProperty, value);
            }
        }

        /// <summary>
        /// Determines whether the shape can be rotatable.
        /// </summary>
        /// <value>
        ///   True, if the shape can be rotatable otherwise false.
        /// </value>
        public bool IsRotatable
        {
            // Rotation, drag and resize all default to true, so a new settings object allows every
            // gesture until one is turned off.
            get
            {
                return (bool)this.GetValue(IsRotatableProperty);
            }

            set
            {
                this.SetValue(IsRotatableProperty, value);
            }
        }

        /// <summary>
        /// The unique id to distinguish the image annotation or painter.
        /// </summary>
        public object? Id
        {
            // The Id is typed as object with a null default, so any value, including null, is
            // accepted. Nothing here checks that it is unique.
            get
            {
                return (object?)this.GetValue(IdProperty);
            }

            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEditorAnnotationSettings"/> class.
        /// </summary>
        public ImageEditorAnnotationSettings()
        {
        }

        #endregion
    }
}
