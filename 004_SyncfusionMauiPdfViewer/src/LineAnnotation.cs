using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents an object that is used to change the rendering visual of LineAnnotation.
    /// </summary>
    public class LineAnnotation : ShapeAnnotation
    {
		/// <summary>
		/// Stores the initial points of the LineAnnotation.
		/// </summary>
		private float[]? initialPoints;

		/// <summary>
		/// Stores the moving points of the LineAnnotation.
		/// </summary>
		private float[]? changingPoints;

		/// <summary>
		/// Represent the line points value of the line.
		/// </summary>
		private float[] points;

		/// <summary>
		/// Stores the line ending style.
		/// </summary>
        private LineEndingStyle lineEndingStyle;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the LineAnnotation class with the specified points, page index, and line ending style.
        /// </summary>
        /// <param name="points">Represent the initial points of the annotation.</param>
        /// <param name="pageNumber">Specifies the index of the page to which the annotation is added.</param>
        /// <param name="endStyle">Specifies the ending point style of the LineAnnotation. Defaults to LineEndingStyle.None.</param>
        public LineAnnotation(float[] points, int pageNumber, LineEndingStyle endStyle = LineEndingStyle.None) : base() 
		{
			// The Points setter derives the bounds, so in this constructor the bounds come only
			// from the points.
			this.Points = points;
			this.lineEndingStyle = endStyle;
			this.PageNumber = pageNumber;
		}

		/// <summary>
		/// Initializes a new instance of the LineAnnotation class with the specified points, page index, bounds,and line ending style.
		/// </summary>
		/// <param name="points">Represent the initial points of the annotation.</param>
		/// <param name="pageNumber">Specifies the index of the page to which the annotation is added.</param>
		/// <param name="bounds">Specifies the bounds of the annotation.</param>
		/// <param name="endStyle">Specifies the ending point style of the LineAnnotation. Defaults to LineEndingStyle.None.</param>
		internal LineAnnotation(float[] points, int pageNumber, RectF bounds, LineEndingStyle endStyle = LineEndingStyle.None) : base()
		{
			this.Points = points;
			this.lineEndingStyle = endStyle;
			this.PageNumber = pageNumber;
            // This is assigned after Points so the supplied bounds replace the ones derived from
            // the points; swapping the order would lose them.
            this.bounds = bounds;
		}

        /// <summary>
        /// Initializes a new instance of the LineAnnotation class with the specified points, thickness and line ending style.
        /// </summary>
        /// <param name="points">Represent the initial points of the annotation.</param>
        /// <param name="thickness">Specifies the thickness of the LineAnnotation.</param>
        /// <param name="lineEndingStyle">Specifies the ending point style of the LineAnnotation.</param>
        internal LineAnnotation(float[] points, float thickness, LineEndingStyle lineEndingStyle) : base()
        {
            this.Points = points;
            this.BorderWidth = thickness;
            // PageNumber is not set by this constructor and keeps its default.
            this.lineEndingStyle = lineEndingStyle;
        }
		#endregion
			/// <summary>
			/// Gets or sets the <see cref="Points"/> for LineAnnotation.
			/// </summary>
			public float[] Points
		{
			get
			{
				return this.points;
			}

			set
			{
				// Points are flat x,y pairs, with even indices x and odd indices y. The array is
				// kept by reference, not copied.
				this.points = value;
                this.bounds = this.GetBoundsFromPointCollection(this.points);
                this.OnPropertyChanged("Points");
			}
		}

        /// <summary>
        /// Sets the points to the line annotation.
        /// </summary>
        /// <param name="points">The point to be  set.</param>
        internal void SetPoints(float[] points)
        {
            // Unlike the Points setter, this leaves the bounds unchanged.
            this.points = points;
            this.OnPropertyChanged("Points");
        }

        /// <summary>
        /// Gets or sets the <see cref="LineEndingStyle"/> for LineAnnotation.
        /// </summary>
        public LineEndingStyle LineEndingStyle
        {
            get
            {
                return this.lineEndingStyle;
            }

            set
            {
                this.lineEndingStyle = value;
                this.OnPropertyChanged("LineEndingStyle");
            }
        }
        /// <summary>
        /// Sets the new thickness to the line annotation.
        /// </summary>
        /// <param name="thickness">The new thickness.</param>
        internal override void SetThickness(float thickness)
        {
            // This is captured before any change, so the shift uses the previous thickness.
            float oldThickness = this.BorderWidth;
            // Both axes shift by the full difference. Example: thickness 1 to 3 adds 2 to every
            // coordinate.
            float xmultiplier = thickness - oldThickness;
            float ymultiplier = thickness - oldThickness;

            for (int i = 0; i < this.points.Length; i++)
            {
				// The values are changed in place, so any holder of the same array sees the
				// shifted values.
				this.points[i] = this.points[i] + (i % 2 != 0 ? ymultiplier : xmultiplier);
            }

            // The Points setter runs first, recomputes the bounds from the points and raises
            // Points; the bounds are then inflated.
            this.Points = this.points;
            this.bounds = this.GetBoundsFromPointCollection(this.points);
            this.bounds = this.bounds.Inflate(xmultiplier, ymultiplier);
            this.BorderWidth = thickness;
            this.OnPropertyChanged("BorderWidth");
            this.OnPropertyChanged("Points");
            this.OnPropertyChanged("Bounds");
        }

        /// <summary>
        /// Updates the bounds of the annotation.
        /// </summary>
        internal void UpdateBounds()
        {
            for (int i = 0; i < this.points.Length; i++)
            {
                // Negative coordinates are clamped to 0, with no upper limit. Example: (-5, 20)
                // becomes (0, 20).
                if (this.points[i] < 0)
                {
                    this.points[i] = 0;
                }
            }

            this.Points = this.points;
            this.bounds = this.GetBoundsFromPointCollection(this.points);
            this.bounds.Inflate(this.BorderWidth / 2, this.BorderWidth / 2);
            this.OnPropertyChanged("Points");

        }

        /// <summary>
        /// Gets or sets a value indicating the initial bounds of the line annotation.
        /// </summary>
        internal RectF? InitialBounds { set; get; }

        /// <summary>
        /// Gets or sets a value indicating the initial points of the line annotation.
        /// </summary>
        internal float[] InitialPoints
        {
            set
            {
                this.initialPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the moving points of the line annotation.
        /// </summary>
        internal float[] ChangingPoints
        {
            set
            {
                this.changingPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the moving bounds of the line annotation.
        /// </summary>
        internal RectF? ChangingBounds { set; get; }
    }
}
