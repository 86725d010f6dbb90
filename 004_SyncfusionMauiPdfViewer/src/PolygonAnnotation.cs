using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents an object that is used to change the rendering visual of PolygonAnnotation.
    /// </summary>
    public partial class PolygonAnnotation : ShapeAnnotation
    {
        /// <summary>
        /// Represent the style of the border.
        /// </summary>
        private BorderStyle borderStyle;

        #region Constructor

        /// <summary>
        /// Represent the polygon annotation that can be displayed in the PDF page.
        /// </summary>
        /// <param name="points">Specifies the polygon points.</param>
        /// <param name="thickness">Represent the thickness of the annotation.</param>
        internal PolygonAnnotation(List<PointF> points, float thickness) : base()
        {
            // The Points setter already derives the bounds; Bounds is then assigned again through
            // its property after the thickness.
            this.Points = points;
            this.BorderWidth = thickness;
            this.Bounds = this.GetBoundsFromPointCollection(this.points);
        }

        /// <summary>
        /// Represent the polygon annotation that can be displayed in the PDF page.
        /// </summary>
        /// <param name="points">Specifies the polygon points.</param>
        /// <param name="pageNumber">Represent the page number in which the annotation is displayed.</param>
        /// <param name="thickness">Represent the thickness of the annotation.</param>
        internal PolygonAnnotation(List<PointF> points, int pageNumber, float thickness) : base()
        {
            this.Points = points;
            this.PageNumber = pageNumber;
            this.BorderWidth = thickness;
            this.Bounds = this.GetBoundsFromPointCollection(this.points);
        }

        /// <summary>
        /// Represent the polygon annotation that can be displayed in the PDF page.
        /// </summary>
        /// <param name="points">Specifies the polygon points for the annotation.</param>
        /// <param name="pageNumber">Specifies the page number to which the annotation is added.</param>
        public PolygonAnnotation(List<PointF> points, int pageNumber) : base()
        {
            // No thickness is set here, so BorderWidth keeps its default, and the bounds come from
            // the Points setter.
            this.Points = points;
            this.PageNumber = pageNumber;
        } 
        #endregion

        #region Internal property

        /// <summary>
        /// Gets or sets a value indicating the bounds of the annotation.
        /// </summary>
        internal RectF? InitialBounds { set; get; }

        /// <summary>
        /// Gets or sets a value indicating the Initial points of the annotation.
        /// </summary>
        internal List<PointF> InitialPoints { set; get; }

        /// <summary>
        /// Gets or sets a value indicating the current/Moving points of the annotation.
        /// </summary>
        internal List<PointF> ChangingPoints { set; get; }

        /// <summary>
        /// Gets or sets a value indicating the moving bounds of the annotation.
        /// </summary>
        internal RectF? ChangingBounds { set; get; }

        #endregion
        #region Overridden Method

        /// <summary>
        /// Sets the thickness for polygon annotation.
        /// </summary>
        /// <param name="thickness">Specifies the rendering thickness for the annotation.</param>
        internal override void SetThickness(float thickness)
        {
            // This is captured first so the shift uses the previous thickness; BorderWidth is
            // updated only at the end.
            float oldThickness = this.BorderWidth;
            // IsSquare halves the shift. Example: going from 2 to 6 moves every point by 4, or by
            // 2 when IsSquare is set.
            float xmultiplier = this.IsSquare ? (thickness - oldThickness) / 2 : thickness - oldThickness;
            float ymultiplier = this.IsSquare ? (thickness - oldThickness) / 2 : thickness - oldThickness;

            for (int i = 0; i < this.points.Count; i++)
            {
                // PointF is a struct, so the copy is changed and written back to the list; the
                // list element cannot be modified directly.
                PointF point = this.points[i];
                point.X = point.X + xmultiplier;
                point.Y = point.Y + ymultiplier;
                this.points[i] = point;
            }

            this.bounds = this.GetBoundsFromPointCollection(this.points);

            this.bounds.Inflate(xmultiplier, ymultiplier);

            // The setter recomputes the bounds from the shifted points and raises Points.
            this.Points = this.points;

            this.BorderWidth = thickness;

            this.IsBoundsModified = false;
            
            this.IsModified = true;
        }

        #endregion
        /// <summary>
        /// Updates the bounds of the polygon.
        /// </summary>
        internal void UpdateBounds()
        {
            for (int i = 0; i < this.points.Count; i++)
            {
                // This follows the same copy-and-write-back rule as SetThickness.
                PointF file = this.points[i];

                // Each axis is clamped to 0 on its own, with no upper limit. Example: (-3, 12)
                // becomes (0, 12).
                if (file.X < 0)
                {
                    file.X = 0;
                }

                if (file.Y < 0)
                {
                    file.Y = 0;
                }

                this.points[i] = file;
            }

            this.Points = this.points;
            this.bounds = this.GetBoundsFromPointCollection(this.points);

            this.OnPropertyChanged(nameof(this.Bounds));
            this.OnPropertyChanged("Points");
        }

        /// <summary>
        /// Gets or sets the polygon points of the annotation.
        /// </summary>
        public List<PointF> Points
        {
            get
            {
                return this.points;
            }

            set
            {
                this.points = value;
                this.bounds = this.GetBoundsFromPointCollection(this.points);
                this.OnPropertyChanged("Points");
            }
        }

        /// <summary>
        /// Sets a value indicating the style of the annotation for border without notification.
        /// </summary>
        /// <param name="borderStyle">Represent the style of PolygonAnnotation. Eg. Solid, Dashed</param>
        internal void SetBorderStyleWithoutNotification(BorderStyle borderStyle)
        {
            // Unlike the BorderStyle setter, this leaves DashArray as it is and raises no event.
            this.borderStyle = borderStyle;
        }

        /// <summary>
        /// Gets or sets a value indicating the style of the annotation for border.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }

            set
            {
                // An equal value does nothing: DashArray is not reset and no event is raised.
                if (this.borderStyle != value)
                {
                    this.borderStyle = value;
                    if (this.borderStyle == BorderStyle.Dash)
                    {
                        // Dash takes DefaultDashArray, and any other style sets DashArray to null,
                        // discarding a custom dash pattern.
                        this.DashArray = this.DefaultDashArray;
                    }
                    else
                    {
                        this.DashArray = null;
                    }

                    this.OnPropertyChanged("BorderStyle");
                }
            }
        }
    }
}
