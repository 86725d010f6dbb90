// Stands in for the toolkit's annotation canvases at work (Syncfusion.Maui.Core.Annotations): the stroke
// an ink canvas collects as the pointer moves, the bounds it measures, the pen's eraser and barrel
// button, where a shape canvas's shape started, and the colours of a selection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Core.Internals
{
    public partial class PointerEventArgs
    {
        /// <summary>True while the pen's barrel button is held; whoever raises a pen event sets it.</summary>
        public bool EraserButtonPressed { get; set; }

        /// <summary>True when the pen's barrel (eraser) button is held.</summary>
        public bool IsEraserButtonPressed() => EraserButtonPressed;

        /// <summary>Where the pointer is, in the element's coordinates (the point is given in them).</summary>
        public PointF GetTouchPoint(Element element) => TouchPoint;
    }
}

namespace Syncfusion.Maui.Core.Annotations
{
    /// <summary>A point of the stroke being drawn, and whether it is the stroke's first.</summary>
    public readonly struct HypoPoint
    {
        public HypoPoint(PointF point, bool isStart)
        {
            Point = point;
            IsStart = isStart;
        }

        public PointF Point { get; }

        public bool IsStart { get; }
    }

    /// <summary>
    /// The stroke being drawn: the points the pointer gave, and a hypothetical tail that is joined on
    /// only while the stroke is drawn, so a press that has not moved still shows as a dot.
    /// </summary>
    public partial class HypoStroke
    {
        readonly List<PointF> points = new List<PointF>();
        readonly List<PointF> tail = new List<PointF>();
        int joined;

        /// <summary>The pointer's point on the element; the first point of an empty stroke starts it.</summary>
        public HypoPoint GetCurrentPoint(PointerEventArgs e, Element element) => new HypoPoint(e.GetTouchPoint(element), points.Count == 0);

        /// <summary>Begins a drawing pass: the points so far.</summary>
        public List<PointF> Init() => new List<PointF>(points);

        /// <summary>Adds the point, unless it repeats the last one; returns the stroke.</summary>
        public List<PointF> Add(HypoPoint point)
        {
            if (points.Count == 0 || points[^1] != point.Point)
                points.Add(point.Point);
            return new List<PointF>(points);
        }

        /// <summary>Ends a drawing pass: once the stroke has moved, the dot's tail is no longer needed.</summary>
        public List<PointF> End()
        {
            if (points.Count > 1)
                tail.Clear();
            return new List<PointF>(points);
        }

        /// <summary>Joins the tail onto the stroke for drawing.</summary>
        public void HypoJoin()
        {
            points.AddRange(tail);
            joined = tail.Count;
        }

        /// <summary>Takes the joined tail off again.</summary>
        public void HypoSplit()
        {
            points.RemoveRange(points.Count - joined, joined);
            joined = 0;
        }

        /// <summary>The stroke's points.</summary>
        public List<PointF> Get() => new List<PointF>(points);

        /// <summary>The stroke with the given points after it, as one shape.</summary>
        public List<PointF> ToHyposhape(List<PointF> shape) => points.Concat(shape).ToList();

        /// <summary>On a long press with no move: the tail repeats the last point, so the press shows.</summary>
        public void Update()
        {
            tail.Clear();
            if (points.Count > 0)
                tail.Add(points[^1]);
        }

        public void Reset()
        {
            points.Clear();
            tail.Clear();
            joined = 0;
        }
    }

    /// <summary>The bounds of what is drawn on a canvas.</summary>
    public partial class BoundsManager
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>The rectangle round the points.</summary>
        public RectF UpdateBounds(List<PointF> points)
        {
            if (points.Count == 0)
                return RectF.Zero;
            float left = points.Min(p => p.X), top = points.Min(p => p.Y);
            return new RectF(left, top, points.Max(p => p.X) - left, points.Max(p => p.Y) - top);
        }
    }

    public partial class InkCanvas
    {
        internal HypoStroke hypostroke = new HypoStroke();

        /// <summary>More than one touch is down: a gesture, not a stroke.</summary>
        internal bool isGesture;

        /// <summary>The pen's eraser end erases instead of drawing.</summary>
        internal bool isEraserMode;

        internal bool isEraserButtonPressed;

        bool isChanged;

        internal BoundsManager BoundsManager { get; } = new BoundsManager();

        /// <summary>How many canvas units make one unit of what the strokes are drawn on.</summary>
        internal virtual float ScaleFactor => 1;

        /// <summary>A measurement stroke is drawn on the canvas.</summary>
        internal virtual bool IsMeasurementAction => false;

        /// <summary>The canvas already holds strokes that a new one continues.</summary>
        internal bool IsExistingInkAction => InkView != null && InkView.Strokes.Count > 0;

        /// <summary>The size of the eraser.</summary>
        internal float InkEraserSize { get; set; }

        /// <summary>True while the stroke under way comes from a pen.</summary>
        public bool IsStylusTouch { get; private set; }

        /// <summary>Notes that the canvas holds a stroke not yet completed.</summary>
        internal void CanvasChanged(bool changed) => isChanged = changed;

        internal void ResetStylusTouchStatus(PointerEventArgs e) => IsStylusTouch = e.Kind == PointerKind.Pen;

        /// <summary>The pen stays in use a moment after it lifts, so a quick second stroke keeps it.</summary>
        internal async void ResetStylusTouchWithDelay(PointerEventArgs e)
        {
            await Task.Delay(300);
            IsStylusTouch = false;
        }

        /// <summary>Starts the stroke at the pressed point.</summary>
        internal void OnSingleStrokeStarted(PointerEventArgs e)
        {
            hypostroke.Reset();
            hypostroke.Add(hypostroke.GetCurrentPoint(e, this));
        }

        /// <summary>Shows the points as the stroke being drawn.</summary>
        internal void DrawFromUi(List<PointF> points)
        {
            InkView ??= new InkDrawableView();
            InkView.CurrentStroke.Points.Clear();
            InkView.CurrentStroke.Points.AddRange(points);
            InkView.InvalidateDrawable();
        }

        /// <summary>The pen's eraser end went over the canvas: the strokes it touches go.</summary>
        internal void OnEraserEnabled(PointerEventArgs e)
        {
            if (InkView == null)
                return;
            float reach = Math.Max(InkEraserSize, 1) / 2;
            PointF point = e.GetTouchPoint(this);
            if (InkView.Strokes.RemoveAll(stroke => stroke.Points.Any(p => p.Distance(point) <= reach)) > 0)
                InkView.InvalidateDrawable();
        }

        /// <summary>The pointer was let go over a stroke drawn on the canvas (not a gesture, not a measurement).</summary>
        internal virtual bool OnInkDrawingCompleted(PointerEventArgs e) => isChanged && !isGesture && !IsMeasurementAction && IsExistingInkAction;

        /// <summary>Takes every stroke off the canvas.</summary>
        internal void Clear()
        {
            hypostroke.Reset();
            isChanged = false;
            if (InkView == null)
                return;
            InkView.Strokes.Clear();
            InkView.CurrentStroke = new InkStroke();
            InkView.InvalidateDrawable();
        }
    }

    public partial class ShapeCanvas
    {
        /// <summary>Where the pointer went down for the shape being (or last) dragged out.</summary>
        internal PointF StartPoint => start;

        /// <summary>Drops the shape being dragged out.</summary>
        internal virtual void Reset()
        {
            shape = null;
            RemoveSelectionBorder();
        }
    }

    /// <summary>The colours the selection of an annotation is drawn in.</summary>
    public partial class SelectorStyle
    {
        public Color SelectionBorderColor { get; set; }

        public Color ContextRectangleFillColor { get; set; }

        public Color LockedSelectionBorderColor { get; set; }
    }
}
