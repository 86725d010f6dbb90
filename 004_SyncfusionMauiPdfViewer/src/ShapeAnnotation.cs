using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents an abstract base class for shape annotations.
    /// </summary>
    public abstract class ShapeAnnotation : Annotation
    {
        private float borderWidth;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeAnnotation"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ShapeAnnotation()
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Internal and virtual: only types in this assembly can override it, and
        /// PolylineAnnotation does. Calls dispatch on the runtime type of the annotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetThickness(float thickness)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the bounds of the shape annotation.
        /// </summary>
        public RectF Bounds
        {
            get => this.bounds;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.bounds = value;
                this.OnPropertyChanged(nameof(Bounds));
            }
        }

        /// <summary>
        /// Gets or sets the border width of the shape annotation.
        /// </summary>
        public float BorderWidth
        {
            get => this.borderWidth;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.borderWidth = value;
                this.OnPropertyChanged(nameof(BorderWidth));
            }
        }
        #endregion
    }
}
