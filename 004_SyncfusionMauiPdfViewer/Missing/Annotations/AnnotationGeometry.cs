using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Moves and resizes annotations with the points they are drawn from, and reads and sets their
    /// thickness and text boxes, whatever their kind.
    /// </summary>
    internal static class AnnotationGeometry
    {
        /// <summary>The rectangle round the boxes.</summary>
        internal static RectF Union(List<RectF> boxes) => boxes.Count == 0 ? RectF.Zero : boxes.Aggregate((first, next) => first.Union(next));

        /// <summary>The text boxes a text markup covers; none for other kinds.</summary>
        internal static List<RectF> TextBounds(Annotation annotation) => annotation switch
        {
            HighlightAnnotation highlight => highlight.TextBoundsCollection,
            UnderlineAnnotation underline => underline.TextBoundsCollection,
            StrikeOutAnnotation strikeOut => strikeOut.TextBoundsCollection,
            SquigglyAnnotation squiggly => squiggly.TextBoundsCollection,
            _ => new List<RectF>(),
        };

        /// <summary>
        /// Gives the annotation the bounds: the points of ink, lines and polygons are moved and scaled
        /// from the old bounds to the new.
        /// </summary>
        internal static void SetBounds(Annotation annotation, RectF bounds)
        {
            var old = annotation.Bounds;
            float sx = old.Width > 0 ? bounds.Width / old.Width : 1, sy = old.Height > 0 ? bounds.Height / old.Height : 1;
            float X(float x) => bounds.X + ((x - old.X) * sx);
            float Y(float y) => bounds.Y + ((y - old.Y) * sy);
            switch (annotation)
            {
                case InkAnnotation ink:
                    ink.PointsCollection = ink.PointsCollection.Select(stroke => stroke.Select((value, index) => index % 2 == 0 ? X(value) : Y(value)).ToList()).ToList();
                    break;
                case LineAnnotation line:
                    line.Points = line.Points.Select((value, index) => index % 2 == 0 ? X(value) : Y(value)).ToArray();
                    break;
                case PolygonAnnotation polygon:
                    polygon.Points = polygon.Points.Select(point => new PointF(X(point.X), Y(point.Y))).ToList();
                    break;
                case PolylineAnnotation polyline:
                    polyline.Points = polyline.Points.Select(point => new PointF(X(point.X), Y(point.Y))).ToList();
                    break;
            }

            annotation.Bounds = bounds;
            annotation.IsModified = true;
        }

        /// <summary>The thickness of the annotation's border or stroke; 0 for kinds without one.</summary>
        internal static float GetThickness(Annotation annotation) => annotation switch
        {
            ShapeAnnotation shape => shape.BorderWidth,
            InkAnnotation ink => ink.BorderWidth,
            FreeTextAnnotation freeText => freeText.BorderWidth,
            _ => 0,
        };

        /// <summary>Sets the thickness of the annotation's border or stroke, for kinds that have one.</summary>
        internal static void SetThickness(Annotation annotation, float thickness)
        {
            switch (annotation)
            {
                case ShapeAnnotation shape:
                    shape.BorderWidth = thickness;
                    break;
                case InkAnnotation ink:
                    ink.BorderWidth = thickness;
                    break;
                case FreeTextAnnotation freeText:
                    freeText.BorderWidth = thickness;
                    break;
            }

            annotation.IsModified = true;
        }
    }

    /// <summary>
    /// A change to an annotation that its own actions undo and redo, such as a move or a new thickness.
    /// </summary>
    internal class AnnotationChangeCommand : IChangeCommand
    {
        private readonly Action undo;

        private readonly Action redo;

        internal AnnotationChangeCommand(Action undo, Action redo)
        {
            this.undo = undo;
            this.redo = redo;
        }

        public void Redo() => this.redo();

        public void Undo() => this.undo();
    }
}
