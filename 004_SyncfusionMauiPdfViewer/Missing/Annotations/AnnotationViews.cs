using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class InkAnnotationView
    {
        /// <summary>
        /// The view of an ink annotation on a viewer's page: its strokes scaled from page points to
        /// the page's pixels.
        /// </summary>
        internal InkAnnotationView(InkAnnotation annotation, CalvaRo viewer, float scale)
        {
            this.PdfViewer = viewer;
            this.OriginalZIndex = annotation.ZOrder;
            this.Opacity = annotation.Opacity;
            this.OriginalScale = scale;
            this.StrokeThickness = annotation.BorderWidth;
            foreach (var points in annotation.PointsCollection)
            {
                var stroke = new InkStroke();
                // The points are a flat list of x, y pairs, and an odd last value is dropped. For
                // example, [1, 2, 3, 4, 5] at scale 2 gives (2, 4) and (6, 8).
                for (int i = 0; i + 1 < points.Count; i += 2)
                {
                    stroke.Points.Add(new PointF(points[i] * scale, points[i + 1] * scale));
                }

                this.Strokes.Add(stroke);
            }

            this.Annotation = annotation;
        }

        /// <summary>The viewer the ink is shown on.</summary>
        internal CalvaRo PdfViewer { get; }

        /// <summary>False lets touches pass through the ink.</summary>
        internal bool IsHitTestVisible
        {
            // The two are inverses. Setting either flips the other.
            get => !this.InputTransparent;
            set => this.InputTransparent = !value;
        }
    }

    internal partial class ShapeAnnotationView
    {
        /// <summary>
        /// The view of a shape annotation: its kind, and its bounds and points scaled from page points
        /// to the page's pixels.
        /// </summary>
        internal ShapeAnnotationView(ShapeAnnotation annotation, float scale)
        {
            this.OriginalZIndex = annotation.ZOrder;
            this.Opacity = annotation.Opacity;
            this.OriginalScale = scale;
            this.StrokeThickness = annotation.BorderWidth;
            this.PageMultiplier = (float)AnnotationConstants.PageSizeMultiplier;
            var bounds = annotation.Bounds;
            // All four values take the same scale. For example, 10, 20, 30, 40 at 1.5 gives 15,
            // 30, 45, 60.
            this.Bounds = new RectF(bounds.X * scale, bounds.Y * scale, bounds.Width * scale, bounds.Height * scale);
            switch (annotation)
            {
                case CircleAnnotation:
                    this.ShapeType = ShapeType.Circle;
                    break;
                case LineAnnotation line:
                    // Only an open ending is drawn as an arrow. Any other style is a plain line.
                    this.ShapeType = line.LineEndingStyle == LineEndingStyle.Open ? ShapeType.Arrow : ShapeType.Line;
                    // The line's points are x, y pairs, and an odd last value is dropped.
                    for (int i = 0; i + 1 < line.Points.Length; i += 2)
                    {
                        this.Points.Add(new PointF(line.Points[i] * scale, line.Points[i + 1] * scale));
                    }

                    break;
                case PolygonAnnotation polygon:
                    // A cloudy border draws as a cloud. Any other style draws as a polygon.
                    this.ShapeType = polygon.BorderStyle == BorderStyle.Cloudy ? ShapeType.Cloud : ShapeType.Polygon;
                    this.Points.AddRange(polygon.Points.Select(point => new PointF(point.X * scale, point.Y * scale)));
                    break;
                // A polyline view gets no points here.
                case PolylineAnnotation:
                    this.ShapeType = ShapeType.Polyline;
                    break;
                // Squares and any other shape draw as rectangles.
                default:
                    this.ShapeType = ShapeType.Rectangle;
                    break;
            }

            this.Annotation = annotation;
        }
    }
}
