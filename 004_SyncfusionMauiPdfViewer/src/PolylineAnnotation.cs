using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a polyline annotation.
    /// </summary>
    public class PolylineAnnotation : ShapeAnnotation
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PolylineAnnotation"/> class.
        /// </summary>
        /// <param name="points">The points of the polyline annotation.</param>
        /// <param name="thickness">The thickness of the polyline annotation points.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PolylineAnnotation(List<PointF> points, float thickness)
        {
            this.Points = points;
            this.BorderWidth = thickness;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolylineAnnotation"/> class.
        /// </summary>
        /// <param name="points">The points of the polyline annotation.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="thickness">The thickness of the polyline annotation points.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PolylineAnnotation(List<PointF> points, int pageNumber, float thickness)
        {
            this.Points = points;
            this.PageNumber = pageNumber;
            this.BorderWidth = thickness;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolylineAnnotation"/> class.
        /// </summary>
        /// <param name="points">The coordinates of the polyline annotation points.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PolylineAnnotation(List<PointF> points, int pageNumber)
        {
            this.Points = points;
            this.PageNumber = pageNumber;
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Overrides the internal virtual ShapeAnnotation.SetThickness, so a call made through a
        /// ShapeAnnotation reference on a polyline runs this body instead of the base one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetThickness(float thickness)
        {
          
        }

        /// <summary>
        /// Gets or sets the bounds of the polyline annotation when the annotation is added newly.
        /// </summary>
        internal RectF? InitialBounds { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the points of the polyline annotation when the annotation is added newly.
        /// </summary>
        internal List<PointF> InitialPoints { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the points of the polyline annotation when the annotation points are changed.
        /// </summary>
        internal List<PointF> ChangingPoints { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the bounds of the polyline annotation when the annotation boundsare changed.
        /// </summary>
        internal RectF? ChangingBounds { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the points of the polyline annotation.
        /// </summary>
        public List<PointF> Points
        {
            get => field;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                field = value;
                this.bounds = this.GetBoundsFromPointCollection(value);
                this.OnPropertyChanged("Points");
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Method used to update the bounds of the polyline annotion. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateBounds()
        {
            // Points off the page are brought back to its edge.
            this.Points = this.Points.Select(point => new PointF(Math.Max(0, point.X), Math.Max(0, point.Y))).ToList();
            this.OnPropertyChanged(nameof(this.Bounds));
        }
        #endregion
    }
}
