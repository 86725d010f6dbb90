using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class InkAnnotation
    {
        /// <summary>How far the bounds were moved across from the points, not yet applied to them.</summary>
        private float moveX;

        /// <summary>How far the bounds were moved down from the points, not yet applied to them.</summary>
        private float moveY;

        /// <summary>True while the bounds are being changed by a drag, when the points follow only at its end.</summary>
        internal bool isBoundsChanging;

        /// <summary>True for ink drawn to measure with: it completes stroke by stroke.</summary>
        internal bool IsMeasurementMode { get; set; }

        /// <summary>
        /// Keeps a copy of the strokes, as given in page points.
        /// </summary>
        /// <param name="inkPoints">The strokes, each as x,y pairs.</param>
        private void SetPointsCollection(List<List<float>> inkPoints)
        {
            this.pointsCollection = inkPoints.Select(points => new List<float>(points)).ToList();
        }

        /// <summary>
        /// Sets the bounds to the rectangle round the strokes; with no points at all they are unset
        /// (-1, -1).
        /// </summary>
        internal void SetBoundsFromPointsCollection(List<List<float>> pointsCollection)
        {
            var xs = pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 == 0)).ToList();
            var ys = pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 != 0)).ToList();
            this.bounds = xs.Count == 0 || ys.Count == 0
                ? new RectF(-1, -1, 0, 0)
                : new RectF(xs.Min(), ys.Min(), xs.Max() - xs.Min(), ys.Max() - ys.Min());
        }

        /// <summary>
        /// Notes how far the bounds now lie from the strokes' top-left, for the points to follow.
        /// </summary>
        private void UpdateOffset()
        {
            var xs = this.pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 == 0)).ToList();
            var ys = this.pointsCollection.SelectMany(points => points.Where((value, index) => index % 2 != 0)).ToList();
            this.moveX = xs.Count == 0 ? 0 : this.bounds.X - xs.Min();
            this.moveY = ys.Count == 0 ? 0 : this.bounds.Y - ys.Min();
        }
    }
}
