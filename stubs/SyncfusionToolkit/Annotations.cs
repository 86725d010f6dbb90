// Stand-in for Syncfusion.Maui.Core.Annotations: the canvases annotations are drawn on with the
// pointer (ink strokes, shapes), the views that show a drawn annotation, and the container that
// holds them and knows the selected one. The pointer reaches a canvas's OnTouch from the container.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Core.Annotations
{
    public enum BorderStyle
    {
        Solid,
        Cloudy,
    }

    public enum ShapeType
    {
        Rectangle,
        Circle,
        Line,
        Arrow,
        Polygon,
        Polyline,
        Cloud,
    }

    /// <summary>A view that draws one annotation through OnDraw, and its selection border when selected.</summary>
    public partial class InteractiveGraphicsView : View, IDrawable
    {
        public bool IsSelected { get; set; }

        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect) { }

        protected virtual void DrawSelectionBorder(ICanvas canvas) { }

        public void InvalidateDrawable() => Handler?.Invoke(nameof(InvalidateDrawable));

        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect)
        {
            OnDraw(canvas, dirtyRect);
            if (IsSelected)
                DrawSelectionBorder(canvas);
        }
    }

    /// <summary>A drawn annotation's view: its stroke and fill colours, thickness and opacity.</summary>
    public partial class DrawableAnnotationView : View, IDrawable
    {
        internal virtual int OriginalZIndex { get; }

        internal new virtual float Opacity { get; } = 1;

        internal virtual float OriginalScale { get; } = 1;

        internal virtual float StrokeThickness { get; } = 1;

        public Color StorkeColor { get; set; } = Colors.Black;

        public Color FillColor { get; set; }

        public void InvalidateDrawable() => Handler?.Invoke(nameof(InvalidateDrawable));

        protected virtual void Draw(ICanvas canvas, RectF dirtyRect) { }

        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect)
        {
            canvas.Alpha = Opacity;
            canvas.StrokeColor = StorkeColor;
            canvas.StrokeSize = StrokeThickness * OriginalScale;
            Draw(canvas, dirtyRect);
        }
    }

    /// <summary>An ink stroke: its points, and what draws it.</summary>
    public partial class InkStroke
    {
        public List<PointF> Points { get; } = new List<PointF>();

        public object Renderer { get; set; }
    }

    /// <summary>The view of an ink annotation: the strokes drawn with the pointer.</summary>
    public partial class InkDrawableView : DrawableAnnotationView
    {
        public List<InkStroke> Strokes { get; } = new List<InkStroke>();

        public InkStroke CurrentStroke { get; set; } = new InkStroke();

        protected override void Draw(ICanvas canvas, RectF dirtyRect)
        {
            foreach (var stroke in Strokes.Append(CurrentStroke).Where(stroke => stroke.Points.Count > 1))
            {
                var path = new PathF(stroke.Points[0]);
                foreach (var point in stroke.Points.Skip(1))
                    path.LineTo(point);
                canvas.DrawPath(path);
            }
        }
    }

    /// <summary>The view of a shape annotation: its bounds, and its points for lines and polygons.</summary>
    public partial class ShapeDrawableView : DrawableAnnotationView
    {
        internal virtual float PageMultiplier { get; } = 1;

        public ShapeType ShapeType { get; set; }

        public RectF Bounds { get; set; }

        public List<PointF> Points { get; } = new List<PointF>();

        protected override void Draw(ICanvas canvas, RectF dirtyRect)
        {
            if (FillColor != null)
                canvas.FillColor = FillColor;
            switch (ShapeType)
            {
                case ShapeType.Rectangle:
                    if (FillColor != null)
                        canvas.FillRectangle(Bounds);
                    canvas.DrawRectangle(Bounds);
                    break;
                case ShapeType.Circle:
                    if (FillColor != null)
                        canvas.FillEllipse(Bounds);
                    canvas.DrawEllipse(Bounds);
                    break;
                default:
                    for (int index = 1; index < Points.Count; index++)
                        canvas.DrawLine(Points[index - 1], Points[index]);
                    if (ShapeType is ShapeType.Polygon or ShapeType.Cloud && Points.Count > 2)
                        canvas.DrawLine(Points[^1], Points[0]);
                    break;
            }
        }
    }

    /// <summary>A stamp annotation's view.</summary>
    public partial class StampView : ContentView
    {
    }

    /// <summary>A canvas an annotation is drawn on with the pointer; it can show a selection frame.</summary>
    public partial class AnnotationCanvas : View, ITouchListener
    {
        public bool IsToolbarItemEnabled { get; set; }

        protected virtual float StrokeThickness => 1;

        protected new virtual float Opacity => 1;

        /// <summary>The frame shown round the selected part, or empty.</summary>
        public Rect SelectionBounds { get; private set; }

        public virtual void OnTouch(PointerEventArgs e) { }

        public void UpdateSelection(Rect bounds, bool isVisible, double rotation) => SelectionBounds = isVisible ? bounds : Rect.Zero;

        public void RemoveSelectionBorder() => SelectionBounds = Rect.Zero;
    }

    /// <summary>A canvas that collects an ink stroke for each press, move and release of the pointer.</summary>
    public partial class InkCanvas : AnnotationCanvas
    {
        public InkDrawableView InkView { get; private set; }

        internal virtual void Reset() => InkView = null;

        public override void OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    InkView ??= new InkDrawableView();
                    InkView.CurrentStroke = new InkStroke();
                    InkView.CurrentStroke.Points.Add(e.TouchPoint);
                    break;
                case PointerActions.Moved when InkView != null:
                    InkView.CurrentStroke.Points.Add(e.TouchPoint);
                    InkView.InvalidateDrawable();
                    break;
                case PointerActions.Released when InkView != null:
                    InkView.CurrentStroke.Points.Add(e.TouchPoint);
                    InkView.Strokes.Add(InkView.CurrentStroke);
                    OnSingleStrokeCompleted(e, InkView);
                    break;
            }
        }

        internal virtual void OnSingleStrokeCompleted(PointerEventArgs e, InkDrawableView inkView = null) { }
    }

    /// <summary>A canvas a shape is dragged out on: from where the pointer went down to where it is let go.</summary>
    public partial class ShapeCanvas : AnnotationCanvas
    {
        PointF start;
        ShapeDrawableView shape;

        public ShapeType ShapeType { get; set; }

        protected virtual BorderStyle BorderStyle => BorderStyle.Solid;

        internal virtual void ResetTappedPageNumber(TapEventArgs e) { }

        public override void OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    start = e.TouchPoint;
                    shape = new ShapeDrawableView { ShapeType = ShapeType };
                    break;
                case PointerActions.Moved when shape != null:
                    Stretch(e.TouchPoint);
                    break;
                case PointerActions.Released when shape != null:
                    Stretch(e.TouchPoint);
                    var completed = shape;
                    shape = null;
                    float[] line = ShapeType is ShapeType.Line or ShapeType.Arrow ? new[] { start.X, start.Y, (float)e.TouchPoint.X, (float)e.TouchPoint.Y } : null;
                    OnShapeCompleted(e, completed, completed.Bounds, line, ShapeType is ShapeType.Polygon or ShapeType.Polyline ? completed.Points.ToList() : null);
                    break;
            }
        }

        void Stretch(PointF end)
        {
            shape.Bounds = new RectF(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
            shape.Points.Clear();
            shape.Points.AddRange(new[] { start, end });
            shape.InvalidateDrawable();
        }

        internal virtual void OnShapeCompleted(PointerEventArgs e, ShapeDrawableView shapeDrawable, RectF bounds, float[] linePoints, List<PointF> polylinePoints) { }
    }

    /// <summary>
    /// The layer a page's annotations lie on: it knows the selected one, and passes the pointer to
    /// the canvas drawing in it.
    /// </summary>
    public partial class AnnotationContainer : Layout, ITouchListener
    {
        internal virtual bool IsZooming => false;

        internal virtual double PageSizeMultiplier => 1;

        internal virtual bool CanMoveSelectedAnnotation => true;

        internal virtual bool CanResizeSelectedAnnotation => true;

        internal virtual float ZoomFactor => 1;

        internal virtual bool IsStylusMode => false;

        /// <summary>The selected annotation, or null.</summary>
        public object SelectedAnnotation { get; set; }

        /// <summary>Passes the pointer to the canvas it holds, if any.</summary>
        public virtual void OnTouch(PointerEventArgs e)
        {
            foreach (var canvas in Children.OfType<AnnotationCanvas>().ToList())
                canvas.OnTouch(e);
        }

        /// <summary>An ink view under the point was tapped: it becomes the selected one.</summary>
        public void HandleInkTapped(Point point, View inkView) => SelectedAnnotation = inkView;

        protected override ILayoutManager CreateLayoutManager() => new FillLayoutManager(this);
    }
}
