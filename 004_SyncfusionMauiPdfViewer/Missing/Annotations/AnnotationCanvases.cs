using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class InkCanvasExt
    {
        /// <summary>The number of the page the canvas draws on.</summary>
        internal int PageNumber => (this.Parent as AnnotationContainerExt)?.PageNumber ?? 0;

        /// <summary>The ink the canvas completes, given at construction or made by the last mapping.</summary>
        internal InkAnnotation PdfUnconfirmedInk => this.unconfirmedInk;

        /// <inheritdoc/>
        internal override bool IsMeasurementAction => this.unconfirmedInk?.IsMeasurementMode == true;

        /// <summary>Canvas pixels per page point, at the viewer's zoom.</summary>
        internal override float ScaleFactor => (float)AnnotationConstants.ZoomFactor * (this.Parent.GetViewer()?.Renderer ?? AnnotationRenderer.Unzoomed).ZoomLevel;

        /// <summary>
        /// A plain ink drawing is complete: its strokes become ink on the page, which the viewer
        /// holds as unconfirmed ink until it adds it.
        /// </summary>
        internal override bool OnInkDrawingCompleted(PointerEventArgs e)
        {
            var viewer = this.Parent.GetViewer();
            if (!base.OnInkDrawingCompleted(e) || viewer == null)
            {
                return false;
            }

            this.PerformMapping(viewer);
            (this.Parent as AnnotationContainerExt)?.AddToPage(this.unconfirmedInk);
            viewer.UnconfirmedInk = this.unconfirmedInk;
            this.unconfirmedInk = null;
            return true;
        }

        /// <summary>
        /// Maps the strokes drawn on the canvas into the ink annotation, in page points, with the ink
        /// settings' colour, opacity and thickness; makes the annotation when there is none.
        /// </summary>
        internal void PerformMapping(CalvaRo viewer)
        {
            float scale = (float)AnnotationConstants.ZoomFactor * viewer.Renderer.ZoomLevel;
            var strokes = (this.InkView?.Strokes ?? new List<InkStroke>())
                .Select(stroke => stroke.Points.SelectMany(point => new[] { point.X / scale, point.Y / scale }).ToList())
                .Where(points => points.Count > 0)
                .ToList();
            if (this.unconfirmedInk == null)
            {
                this.unconfirmedInk = new InkAnnotation(strokes, this.PageNumber);
            }
            else
            {
                this.unconfirmedInk.PointsCollection = strokes;
                this.unconfirmedInk.SetBoundsFromPointsCollection(strokes);
                this.unconfirmedInk.PageNumber = this.PageNumber;
            }

            var ink = this.settings.Ink;
            this.unconfirmedInk.Color = ink.Color;
            this.unconfirmedInk.Opacity = ink.Opacity;
            this.unconfirmedInk.BorderWidth = ink.BorderWidth;
            this.unconfirmedInk.Author = this.settings.Author;
            this.unconfirmedInk.Source = AnnotationSource.User;
            this.unconfirmedInk.IsModified = true;
        }

        /// <summary>Marks the ink as complete: its strokes are final.</summary>
        internal void SetComplete(InkAnnotation ink)
        {
            ink.State = InkState.Dry;
            ink.InitialBounds = ink.Bounds;
        }
    }

    internal partial class ShapeCanvasExt
    {
        private int? pageNumber;

        private PointF endPoint;

        /// <summary>The number of the page the shape is drawn on: as set, else the page layer's.</summary>
        internal int PageNumber
        {
            get => this.pageNumber ?? (this.Parent as AnnotationContainerExt)?.PageNumber ?? -1;
            set => this.pageNumber = value;
        }

        /// <summary>The annotation the last completed shape was mapped into.</summary>
        internal Annotation Annotation { get; private set; }

        /// <summary>Notes where the pointer is, for the shape to end there.</summary>
        public override void OnTouch(PointerEventArgs e)
        {
            this.endPoint = e.GetTouchPoint(this);
            base.OnTouch(e);
        }

        /// <summary>
        /// Maps the shape dragged out from the press to the release into a line, arrow, polygon,
        /// polyline, square or circle annotation in page points, styled from the settings.
        /// </summary>
        internal void PerformMapping(CalvaRo viewer)
        {
            float scale = (float)AnnotationConstants.ZoomFactor * viewer.Renderer.ZoomLevel;
            var start = new PointF(this.StartPoint.X / scale, this.StartPoint.Y / scale);
            var end = new PointF(this.endPoint.X / scale, this.endPoint.Y / scale);
            var box = new RectF(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
            ShapeAnnotation annotation = this.ShapeType switch
            {
                ShapeType.Polygon => new PolygonAnnotation(new List<PointF> { start, end }, this.PageNumber, this.StrokeThickness),
                ShapeType.Polyline => new PolylineAnnotation(new List<PointF> { start, end }, this.PageNumber, this.StrokeThickness),
                ShapeType.Rectangle => new SquareAnnotation(box, this.PageNumber) { BorderWidth = this.StrokeThickness },
                ShapeType.Circle => new CircleAnnotation(box, this.PageNumber) { BorderWidth = this.StrokeThickness },
                _ => new LineAnnotation(new[] { start.X, start.Y, end.X, end.Y }, this.StrokeThickness, this.ShapeType == ShapeType.Arrow ? LineEndingStyle.Open : LineEndingStyle.None) { PageNumber = this.PageNumber },
            };
            annotation.Color = this.AppearanceSettings.Color;
            annotation.FillColor = (this.AppearanceSettings as ShapeAnnotationSettings)?.FillColor;
            annotation.Opacity = this.Opacity;
            annotation.Author = this.settings.Author;
            annotation.Source = AnnotationSource.User;
            annotation.IsModified = true;
            this.Annotation = annotation;
        }
    }
}
