using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class Annotation
    {
        private RectF boundingBox;

        private RectF intermediateBounds;

        private View view;

        private Color color;

        private Color fillColor;

        /// <summary>The bounds on the page, in page points (origin top-left); the subclasses' Bounds store here.</summary>
        internal RectF bounds;

        /// <summary>Gets or sets the bounds on the page, in page points.</summary>
        internal RectF Bounds
        {
            get => this.bounds;
            set
            {
                this.bounds = value;
                this.OnPropertyChanged(nameof(Bounds));
            }
        }

        /// <summary>The page view the annotation lies on, once its view is on one.</summary>
        internal PdfPageView Page => this.view.FindParent<PdfPageView>();

        /// <summary>True once the annotation differs from what the document holds.</summary>
        internal bool IsModified { get; set; }

        /// <summary>True while the bounds were changed apart from the points they come from.</summary>
        internal bool IsBoundsModified { get; set; }

        /// <summary>True once the annotation was drawn into its page's content; it is then no longer interactive.</summary>
        internal bool IsFlattened { get; set; }

        /// <summary>True while the annotation is shown.</summary>
        internal bool IsVisible => !this.hidden;

        /// <summary>True while the annotation's view matches its values; false asks for the view to be mapped again.</summary>
        internal bool IsMapped { get; set; }

        /// <summary>Where the annotation came from.</summary>
        internal AnnotationSource Source { get; set; }

        /// <summary>The rotation of the page the annotation was drawn on.</summary>
        internal PdfPageRotateAngle RotateAngle { get; set; }

        /// <summary>The renderer that scales the annotation: its viewer's, or one without zoom.</summary>
        internal AnnotationRenderer Renderer => this.view.GetViewer()?.Renderer ?? AnnotationRenderer.Unzoomed;

        /// <summary>Page points at the renderer's zoom, whole pixels.</summary>
        internal int ConvertToPixel(float value) => (int)(value * this.Renderer.ZoomLevel);

        /// <summary>The rectangle round flat x,y pairs.</summary>
        internal RectF GetBoundsFromPointCollection(float[] points)
        {
            var xs = points.Where((value, index) => index % 2 == 0).ToList();
            var ys = points.Where((value, index) => index % 2 != 0).ToList();
            return xs.Count == 0 ? RectF.Zero : new RectF(xs.Min(), ys.Min(), xs.Max() - xs.Min(), ys.Max() - ys.Min());
        }

        /// <summary>The rectangle round the points.</summary>
        internal RectF GetBoundsFromPointCollection(List<PointF> points)
        {
            return points == null || points.Count == 0
                ? RectF.Zero
                : new RectF(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X) - points.Min(p => p.X), points.Max(p => p.Y) - points.Min(p => p.Y));
        }

        /// <summary>
        /// Brings the bounds back onto the page: lines and polygons from their points, any other
        /// annotation by moving it off negative coordinates.
        /// </summary>
        internal void UpdateBounds()
        {
            switch (this)
            {
                case LineAnnotation line:
                    line.UpdateBounds();
                    break;
                case PolygonAnnotation polygon:
                    polygon.UpdateBounds();
                    break;
                case PolylineAnnotation polyline:
                    polyline.UpdateBounds();
                    break;
                default:
                    this.bounds = new RectF(Math.Max(0, this.bounds.X), Math.Max(0, this.bounds.Y), this.bounds.Width, this.bounds.Height);
                    this.OnPropertyChanged(nameof(Bounds));
                    break;
            }
        }

        /// <summary>Draws the annotation's view again.</summary>
        internal void Invalidate()
        {
            switch (this.view)
            {
                case DrawableAnnotationView drawable:
                    drawable.InvalidateDrawable();
                    break;
                case InteractiveGraphicsView graphics:
                    graphics.InvalidateDrawable();
                    break;
                case VisualElement element:
                    element.InvalidateMeasure();
                    break;
            }

            this.IsMapped = true;
        }
    }
}
