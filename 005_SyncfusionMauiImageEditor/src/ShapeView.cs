using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using System.Collections.Generic;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class ShapeView.
    /// </summary>
    internal class ShapeView : SfDrawableView, IAnnotationView, IDisposable, ITouchListener
    {
        private IImageEditor imageEditor;
        /// <summary>
        /// Rect is a value type, so before it is assigned this is the zero rect at the origin
        /// rather than null. A width or height of 0 is the only sign that nothing has been set.
        /// </summary>
        private Rect drawRect;
        /// <summary>
        /// Also a value type that starts as (0, 0, 0, 0). It is declared separately from drawRect,
        /// so the two can differ and neither is derived from the other by the declarations alone.
        /// </summary>
        private Rect relativeRect;
        private bool isPressed;
        /// <summary>
        /// A reference field, so it is null until a list is created. Indexing or enumerating it
        /// before then throws.
        /// </summary>
        private List<Rect> shapeEdges;
        private int selectedEdge;
        /// <summary>
        /// PathF is a reference type, so this is null until a path is assigned.
        /// </summary>
        private PathF penPath;
        private IToolbarActions toolbarActions;
        private AnnotationCache annotationCacheDetails;
        private int lineStartIndex;
        private bool isEditingEnabled;
        private AnnotationShape shapeType;
        private ImageEditorShapeSettings shapeSettings;
        /// <summary>
        /// Null until a list is created, which is distinct from an empty list. Code that enumerates
        /// it must tell the two cases apart.
        /// </summary>
        private List<PathF> penPathList;
        /// <summary>
        /// Must be non-null whenever AnnotationId is read, because that getter calls ToString on it
        /// and a null here throws NullReferenceException. Only the string form of the id leaves
        /// this class.
        /// </summary>
        private object shapeId;
        private IAnnotationLayout annotationLayoutInfo;
        /// <summary>
        /// PointCollection is a reference type, so this is null until assigned, not an empty
        /// collection.
        /// </summary>
        private PointCollection polyShapePoints;
        private bool isEnded;
        private bool isInternalPropertyChange;
        private double rotation;
        private Point pressedPoint;
        private Rect pressedRect;
        private AnnotationCache? pressedState;
        private int pressedPolyPoint = -1;
        private Point? hoverPoint;
        private const double HandleSize = 24;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeView"/> class.
        /// </summary>
        /// <param name="annotationLayout">Specifies the annotation layout details</param>
        /// <param name="shapeType">The type of shape.</param>
        /// <param name="shapeSettings">The shape settings.</param>
        /// <param name="imageEditor">The editor details.</param>
        /// <param name="toolbarActions">Specifies editor toolbar actions.</param>
        /// <param name="annotationDetails">Specifies the shape annotation details.</param>
        internal ShapeView(IAnnotationLayout annotationLayout, AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings, IImageEditor imageEditor, IToolbarActions toolbarActions, AnnotationCache annotationDetails = null)
        {
            this.annotationLayoutInfo = annotationLayout;
            this.shapeType = shapeType;
            this.shapeSettings = shapeSettings;
            this.imageEditor = imageEditor;
            this.toolbarActions = toolbarActions;
            this.shapeEdges = new List<Rect>();
            this.penPathList = new List<PathF>();
            this.selectedEdge = -1;
            this.shapeId = annotationDetails?.AnnotationId ?? shapeSettings.Id ?? Guid.NewGuid();
            this.rotation = shapeSettings.RotationAngle;
            if (annotationDetails != null)
            {
                this.relativeRect = annotationDetails.RelativeRect ?? Rect.Zero;
                this.rotation = annotationDetails.Rotation;
                this.lineStartIndex = annotationDetails.LineStaringIndex;
                this.penPathList = annotationDetails.PathList?.ToList() ?? new List<PathF>();
                this.polyShapePoints = annotationDetails.PolyShapePoints;
                this.isEnded = true;
            }
            else if (shapeSettings.Points is PointCollection points)
            {
                Size imageSize = annotationLayout.ImageSize;
                this.polyShapePoints = new PointCollection();
                foreach (Point point in points)
                {
                    this.polyShapePoints.Add(new Point(point.X / imageSize.Width, point.Y / imageSize.Height));
                }

                this.isEnded = true;
            }
            else if (shapeSettings.Bounds != Rect.Zero)
            {
                this.relativeRect = ImageHelper.PixelsToRelative(shapeSettings.Bounds, annotationLayout.ImageSize);
            }
            else if (shapeType is not (AnnotationShape.Pen or AnnotationShape.FreehandLine or AnnotationShape.Polygon or AnnotationShape.Polyline))
            {
                this.SetInitialShapeRect(new RectF(0, 0, 1, 1));
            }

            this.Opacity = shapeSettings.Opacity;
            this.SizeChanged += this.OnShapeViewSizeChanged;
            this.WirePropertyChange();
            if (annotationDetails == null)
            {
                this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.Add) }, false);
            }
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <value>The type of the shape.</value>
        AnnotationShape IAnnotationView.AnnotationShape => shapeType;

        /// <summary>
        /// Gets the shape identifier.
        /// </summary>
        /// <value>The shape identifier.</value>
        object IAnnotationView.AnnotationId => this.shapeId.ToString();

        /// <summary>
        /// Gets where the shape lies in the layout, with room for its handles.
        /// </summary>
        Rect IAnnotationView.AnnotationBounds
        {
            get
            {
                this.SetDrawRectFromRelativeRect();
                return this.shapeEdges.Aggregate(this.drawRect.Inflate(HandleSize / 2, HandleSize / 2), (bounds, edge) => bounds.Union(edge));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the shape is drawn with the pointer and not finished yet.
        /// </summary>
        internal bool IsDrawing => this.isEditingEnabled && (this.IsPenShape || this.IsPolyShape) && !this.isEnded;

        private bool IsPenShape => this.shapeType is AnnotationShape.Pen or AnnotationShape.FreehandLine;

        private bool IsPolyShape => this.shapeType is AnnotationShape.Polygon or AnnotationShape.Polyline;

        private bool IsLineShape => this.shapeType is AnnotationShape.Line or AnnotationShape.Arrow or AnnotationShape.DoubleArrow or AnnotationShape.Dotted or AnnotationShape.DottedArrow or AnnotationShape.DottedDoubleArrow;

        /// <summary>
        /// A record of the shape as it is now.
        /// </summary>
        AnnotationCache IAnnotationView.CreateAnnotationCache(AnnotationCacheAction cacheAction)
        {
            AnnotationCache cache = new AnnotationCache() { CacheAction = cacheAction };
            this.UpdateAnnotationDetails(cache);
            return cache;
        }

        /// <summary>
        /// Updates the annotation settings change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        void IAnnotationView.UpdateAnnotationSettingsChange(string propertyName, object value)
        {
            this.isInternalPropertyChange = true;
            switch (propertyName)
            {
                case nameof(ImageEditorShapeSettings.Color):
                    this.shapeSettings.Color = (Color)value;
                    break;
                case nameof(ImageEditorShapeSettings.StrokeThickness):
                    this.shapeSettings.StrokeThickness = Convert.ToDouble(value);
                    break;
                case nameof(ImageEditorShapeSettings.IsFilled):
                    this.shapeSettings.IsFilled = (bool)value;
                    break;
                case nameof(ImageEditorAnnotationSettings.Opacity):
                    this.shapeSettings.Opacity = Convert.ToDouble(value);
                    this.Opacity = this.shapeSettings.Opacity;
                    break;
            }

            this.isInternalPropertyChange = false;
            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        void IDisposable.Dispose()
        {
            this.SizeChanged -= this.OnShapeViewSizeChanged;
            this.shapeSettings.PropertyChanged -= this.OnShapeSettingsPropertyChanged;
        }

        /// <summary>
        /// On double tap on view.
        /// </summary>
        void IAnnotationView.OnDoubleTap()
        {
            if (this.IsPolyShape && !this.isEnded && this.polyShapePoints?.Count > 1)
            {
                this.isEnded = true;
                this.PushPropertyChange();
                this.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Raises the annotation selected events.
        /// </summary>
        /// <param name="isSelection">if set to <c>true</c> [is selection].</param>
        void IAnnotationView.RaiseAnnotationSelectedEvents(bool isSelection)
        {
            this.imageEditor.RaiseAnnotationSelection(this.shapeSettings, isSelection);
        }

        /// <summary>
        /// Pushes the remove undo action in undo redo stack.
        /// </summary>
        void IAnnotationView.PushRemoveUndoAction()
        {
            this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.Remove) }, false);
        }

        /// <summary>
        /// Transforms the specified rotation.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="flipDirection">The flip direction of the image.</param>
        void IAnnotationView.TransformView(double rotation, ImageFlipDirection? flipDirection)
        {
            this.relativeRect = ImageHelper.TransformRelative(this.relativeRect, rotation, flipDirection);
            if (this.IsLineShape)
            {
                for (int turn = 0; flipDirection == null && turn < ((int)Math.Round(rotation / 90) % 4 + 4) % 4; turn++)
                {
                    ImageHelper.FlipLineIndex(ref this.lineStartIndex);
                }

                if (flipDirection != null)
                {
                    ImageHelper.FlipLineIndex(ref this.lineStartIndex, flipDirection);
                }
            }

            this.TransformPathPoints(false, rotation, flipDirection);
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Enables the editing.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c>.</param>
        void IAnnotationView.EnableEditing(bool isEnable, bool isAdd, bool canInvalidate, bool isSaveEdit)
        {
            this.EnableEditing(isEnable, isAdd, isSaveEdit);
            if (canInvalidate)
            {
                this.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Method to render shapes in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
            this.SetDrawRectFromRelativeRect();
            canvas.SaveState();
            if (this.rotation != 0)
            {
                canvas.Rotate((float)this.rotation, (float)this.drawRect.Center.X, (float)this.drawRect.Center.Y);
            }

            this.ApplyShapeSettings(canvas);
            this.CalculateShapeRect(out Rect shapeRect, (float)this.shapeSettings.StrokeThickness);
            this.DrawShapes(canvas, shapeRect);
            if (this.isEditingEnabled && !this.imageEditor.IsSave)
            {
                if (this.IsPolyShape)
                {
                    this.DrawPolyShapeHandles(canvas);
                }
                else if (!this.IsDrawing)
                {
                    this.DrawDragHandles(canvas, this.drawRect);
                }
            }

            canvas.RestoreState();
        }

        /// <summary>
        /// Draws, resizes, moves or turns the shape as the pointer goes.
        /// </summary>
        /// <param name="e">The pointer's event.</param>
        void ITouchListener.OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            if (this.IsPenShape && !this.isEnded)
            {
                this.UpdatePenPath(e.TouchPoint);
                if (e.Action == PointerActions.Pressed)
                {
                    this.pressedState = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
                    this.penPath = new PathF();
                    this.penPath.MoveTo(ImageHelper.ToRelative(e.TouchPoint, this.annotationLayoutInfo.ImageFrame));
                }
                else if (e.Action is PointerActions.Released or PointerActions.Cancelled && this.penPath != null)
                {
                    this.penPathList.Add(this.penPath);
                    this.penPath = null!;
                    this.SetPenRect();
                    this.PushPropertyChange();
                }

                this.InvalidateDrawable();
                return;
            }

            if (this.IsPolyShape)
            {
                if (!this.isEnded)
                {
                    if (e.Action == PointerActions.Pressed)
                    {
                        this.UpdatePolyShapePoints(e.TouchPoint);
                    }
                    else
                    {
                        this.SetPolyShapeHoverPoint(e.TouchPoint);
                    }
                }
                else
                {
                    this.HandlePolyShapeDrag(e);
                }

                this.InvalidateDrawable();
                return;
            }

            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.SetDrawRectFromRelativeRect();
                    this.selectedEdge = this.shapeEdges.FindIndex(edge => edge.Contains(e.TouchPoint));
                    this.selectedEdge = this.selectedEdge < 0 && this.drawRect.Inflate(HandleSize / 2, HandleSize / 2).Contains(e.TouchPoint) ? 8 : this.selectedEdge;
                    this.isPressed = this.selectedEdge >= 0;
                    this.pressedPoint = e.TouchPoint;
                    this.pressedRect = this.drawRect;
                    this.pressedState = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
                    break;
                case PointerActions.Moved when this.isPressed:
                    this.HandleTouchMove(e, false);
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    if (this.isPressed)
                    {
                        this.isPressed = false;
                        this.selectedEdge = -1;
                        Rect before = this.relativeRect;
                        this.SetRelativeRect(new RectF((float)this.drawRect.X, (float)this.drawRect.Y, (float)this.drawRect.Width, (float)this.drawRect.Height));
                        for (int path = 0; path < this.penPathList.Count; path++)
                        {
                            this.penPathList[path] = ImageHelper.ToPath(this.penPathList[path].Points.Select(point => Fit(point, before, this.relativeRect)));
                        }

                        this.PushPropertyChange();
                    }

                    break;
            }
        }

        /// <summary>
        /// Records the shape as it was when the pointer went down as an undo step, when it has changed since.
        /// </summary>
        private void PushPropertyChange()
        {
            AnnotationCache? before = this.pressedState;
            this.pressedState = null;
            AnnotationCache now = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
            if (before == null || (before.RelativeRect == now.RelativeRect && before.Rotation == now.Rotation && before.PathList?.Count == now.PathList?.Count && before.PolyShapePoints?.Count == now.PolyShapePoints?.Count && before.LineStaringIndex == now.LineStaringIndex))
            {
                return;
            }

            this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = before }, false);
        }

        /// <summary>
        /// Calculates the shape rect when touch moved
        /// </summary>
        /// <param name="touchPoint">Touch point for each Move action</param>
        /// <param name="drawShape">The Shape rect which need to calculate Draw Rect</param>
        private void CalculateDrawRect(Point touchPoint, Rect drawShape)
        {
            double dx = touchPoint.X - this.pressedPoint.X, dy = touchPoint.Y - this.pressedPoint.Y;
            Rect rect = this.selectedEdge switch
            {
                0 => new Rect(drawShape.X + dx, drawShape.Y + dy, drawShape.Width - dx, drawShape.Height - dy),
                1 => new Rect(drawShape.X, drawShape.Y + dy, drawShape.Width + dx, drawShape.Height - dy),
                2 => new Rect(drawShape.X, drawShape.Y, drawShape.Width + dx, drawShape.Height + dy),
                _ => new Rect(drawShape.X + dx, drawShape.Y, drawShape.Width - dx, drawShape.Height + dy),
            };
            ImageHelper.UpdateSelectedIndex(ref this.lineStartIndex, ref this.selectedEdge, ref rect, this.IsLineShape);
            this.pressedPoint = touchPoint;
            this.pressedRect = rect;
            this.drawRect = rect;
        }

        /// <summary>
        /// Sets the shape view initial position
        /// </summary>
        /// <param name="dirtyRect"></param>
        private void SetInitialShapeRect(Microsoft.Maui.Graphics.RectF dirtyRect)
        {
            // A new shape without bounds lies in the middle of the image, a third of its size; a line across it.
            this.relativeRect = new Rect(dirtyRect.X + dirtyRect.Width / 3, dirtyRect.Y + dirtyRect.Height / 3, dirtyRect.Width / 3, this.IsLineShape ? 0 : dirtyRect.Height / 3);
        }

        /// <summary>
        /// Sets the shape rect relative to image frame.
        /// </summary>
        /// <param name="dirtyRect">The dirty rect</param>
        private void SetRelativeRect(Microsoft.Maui.Graphics.RectF dirtyRect)
        {
            this.relativeRect = ImageHelper.ToRelative(dirtyRect, this.annotationLayoutInfo.ImageFrame);
        }

        /// <summary>
        /// Draws the drag handles.
        /// </summary>
        /// <param name="canvas">The canvas to draw handles</param>
        /// <param name="shapeRect">The shape rect to draw handle</param>
        private void DrawDragHandles(ICanvas canvas, Rect shapeRect)
        {
            canvas.StrokeColor = Colors.DodgerBlue;
            canvas.StrokeSize = 1;
            canvas.StrokeDashPattern = null;
            canvas.FillColor = Colors.White;
            if (!this.IsLineShape)
            {
                canvas.DrawRectangle(shapeRect);
            }

            foreach (Rect edge in this.shapeEdges)
            {
                canvas.FillCircle((float)edge.Center.X, (float)edge.Center.Y, 5);
                canvas.DrawCircle((float)edge.Center.X, (float)edge.Center.Y, 5);
            }
        }

        /// <summary>
        /// Raises when the shape view size changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event</param>
        private void OnShapeViewSizeChanged(object sender, System.EventArgs e)
        {
            this.TransformPathPoints(true);
            this.InvalidateDrawable();
        }

        /// <summary>
        /// Updates on transform pan.
        /// </summary>
        /// <param name="isSizeChanged">To pass the sizecheanged to update scale.</param>
        /// <param name="rotation">The rotation</param>
        /// <param name="flipDirection">The flipDirection</param>
        private void TransformPathPoints(bool isSizeChanged, double rotation = 0, ImageFlipDirection? flipDirection = null)
        {
            // Paths and points are kept in fractions of the image, so a new size needs nothing; a turn
            // or a mirror of the image moves them with it.
            if (isSizeChanged || (rotation == 0 && flipDirection == null))
            {
                return;
            }

            if (this.polyShapePoints != null)
            {
                ImageHelper.TransformPolyShapePoints(false, ref this.polyShapePoints, 1, 1, null, rotation, flipDirection);
            }

            for (int path = 0; path < this.penPathList.Count; path++)
            {
                PointCollection points = new PointCollection();
                foreach (PointF point in this.penPathList[path].Points)
                {
                    points.Add(point);
                }

                ImageHelper.TransformPolyShapePoints(false, ref points, 1, 1, null, rotation, flipDirection);
                this.penPathList[path] = ImageHelper.ToPath(points);
            }
        }

        /// <summary>
        /// Method to update shape rect.
        /// </summary>
        private void SetDrawRectFromRelativeRect()
        {
            if (!this.isPressed)
            {
                this.drawRect = ImageHelper.ToView(this.relativeRect, this.annotationLayoutInfo.ImageFrame);
            }

            Rect rect = this.drawRect;
            this.shapeEdges = this.IsLineShape
                ? new List<Rect>() { Corner(this.lineStartIndex), Corner((this.lineStartIndex + 2) % 4) }
                : new List<Rect>() { Corner(0), Corner(1), Corner(2), Corner(3) };
            if (!this.IsLineShape && this.shapeSettings.IsRotatable)
            {
                // The handle that turns the shape, above the middle of its top.
                this.shapeEdges.Add(new Rect(rect.Center.X - HandleSize / 2, rect.Top - HandleSize * 2, HandleSize, HandleSize));
            }

            Rect Corner(int index)
            {
                Point corner = index switch { 0 => new Point(rect.Left, rect.Top), 1 => new Point(rect.Right, rect.Top), 2 => new Point(rect.Right, rect.Bottom), _ => new Point(rect.Left, rect.Bottom) };
                return new Rect(corner.X - HandleSize / 2, corner.Y - HandleSize / 2, HandleSize, HandleSize);
            }
        }

        /// <summary>
        /// Draws the shapes.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="shapeRect">The shape rect to draw shape</param>
        private void DrawShapes(ICanvas canvas, Rect shapeRect)
        {
            switch (this.shapeType)
            {
                case AnnotationShape.Rectangle:
                    this.DrawRectangleShape(canvas, shapeRect);
                    break;
                case AnnotationShape.Circle:
                    this.DrawCircleShape(canvas, shapeRect);
                    break;
                case AnnotationShape.Polygon:
                case AnnotationShape.Polyline:
                    this.DrawPolyShape(canvas);
                    break;
                case AnnotationShape.Pen:
                case AnnotationShape.FreehandLine:
                    this.DrawPenPath(canvas);
                    break;
                default:
                    this.DrawLineShapes(canvas, this.drawRect);
                    break;
            }
        }

        /// <summary>
        /// Draws the rectangle shape
        /// </summary>
        /// <param name="canvas">The canvas to draw the rectangle</param>
        /// <param name="shapeRect">The shape rect to draw rectangle</param>
        private void DrawRectangleShape(ICanvas canvas, Rect shapeRect)
        {
            if (this.shapeSettings.IsFilled)
            {
                canvas.FillRectangle(shapeRect);
            }

            canvas.DrawRectangle(shapeRect);
        }

        /// <summary>
        /// Draws the circle shape
        /// </summary>
        /// <param name="canvas">The canvas to draw circle</param>
        /// <param name="shapeRect">The shape rect to draw circle</param>
        private void DrawCircleShape(ICanvas canvas, Rect shapeRect)
        {
            if (this.shapeSettings.IsFilled)
            {
                canvas.FillEllipse(shapeRect);
            }

            canvas.DrawEllipse(shapeRect);
        }

        /// <summary>
        /// Draws the pen path.
        /// </summary>
        /// <param name="canvas">The canvas to draw line</param>
        private void DrawPenPath(ICanvas canvas)
        {
            Rect frame = this.annotationLayoutInfo.ImageFrame, box = ImageHelper.ToView(this.relativeRect, frame);
            foreach (PathF path in this.penPath == null ? this.penPathList : this.penPathList.Append(this.penPath))
            {
                canvas.DrawPath(ImageHelper.ToPath(path.Points.Select(point => Fit(ImageHelper.ToView(point, frame), box, this.drawRect))));
            }
        }

        /// <summary>
        /// Where a point of the box from lies once the box is moved or resized to the box to.
        /// </summary>
        private static Point Fit(Point point, Rect from, Rect to) =>
            new Point(to.X + (from.Width == 0 ? point.X - from.X : (point.X - from.X) * to.Width / from.Width), to.Y + (from.Height == 0 ? point.Y - from.Y : (point.Y - from.Y) * to.Height / from.Height));

        /// <summary>
        /// Sets the pen's rect to the box round its paths.
        /// </summary>
        private void SetPenRect()
        {
            List<PointF> points = this.penPathList.SelectMany(path => path.Points).ToList();
            this.relativeRect = Rect.FromLTRB(points.Min(point => point.X), points.Min(point => point.Y), points.Max(point => point.X), points.Max(point => point.Y));
        }

        /// <summary>
        /// Draws the line shape
        /// </summary>
        /// <param name="canvas">The canvas to draw the line</param>
        /// <param name="shapeRect">The shape rect to draw line</param>
        private void DrawLineShapes(ICanvas canvas, Rect shapeRect)
        {
            Point Corner(int index) => index switch { 0 => new Point(shapeRect.Left, shapeRect.Top), 1 => new Point(shapeRect.Right, shapeRect.Top), 2 => new Point(shapeRect.Right, shapeRect.Bottom), _ => new Point(shapeRect.Left, shapeRect.Bottom) };
            Point start = Corner(this.lineStartIndex), end = Corner((this.lineStartIndex + 2) % 4);
            canvas.DrawLine(start, end);
            canvas.StrokeDashPattern = null;
            double head = Math.Max(10, this.shapeSettings.StrokeThickness * 4);
            void DrawHead(Point tip, Point from)
            {
                double angle = Math.Atan2(tip.Y - from.Y, tip.X - from.X);
                for (int side = -1; side <= 1; side += 2)
                {
                    canvas.DrawLine(tip, new Point(tip.X - head * Math.Cos(angle + side * Math.PI / 6), tip.Y - head * Math.Sin(angle + side * Math.PI / 6)));
                }
            }

            if (this.shapeType is AnnotationShape.Arrow or AnnotationShape.DoubleArrow or AnnotationShape.DottedArrow or AnnotationShape.DottedDoubleArrow)
            {
                DrawHead(end, start);
            }

            if (this.shapeType is AnnotationShape.DoubleArrow or AnnotationShape.DottedDoubleArrow)
            {
                DrawHead(start, end);
            }
        }

        /// <summary>
        /// Applies the shape settings.
        /// </summary>
        /// <param name="canvas">The canvas to apply shape settings.</param>
        private void ApplyShapeSettings(ICanvas canvas)
        {
            canvas.StrokeColor = this.shapeSettings.Color;
            canvas.FillColor = this.shapeSettings.Color;
            canvas.StrokeSize = (float)this.shapeSettings.StrokeThickness;
            canvas.StrokeLineCap = LineCap.Round;
            canvas.StrokeLineJoin = LineJoin.Round;
            canvas.StrokeDashPattern = this.shapeType is AnnotationShape.Dotted or AnnotationShape.DottedArrow or AnnotationShape.DottedDoubleArrow ? new float[] { 2, 2 } : null;
        }

        /// <summary>
        /// Updates the settings.
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void UpdatePenPath(Point touchPoint)
        {
            if (this.penPath != null && this.isEditingEnabled)
            {
                this.penPath.LineTo(ImageHelper.ToRelative(touchPoint, this.annotationLayoutInfo.ImageFrame));
            }
        }

        /// <summary>
        /// Updates the annotation details.
        /// </summary>
        /// <param name="annotationDetails">The annotation details.</param>
        private void UpdateAnnotationDetails(AnnotationCache annotationDetails)
        {
            annotationDetails.AnnotationId = this.shapeId.ToString();
            annotationDetails.ShapeType = this.shapeType;
            annotationDetails.AnnotationSettings = this.shapeSettings;
            annotationDetails.RelativeRect = this.relativeRect;
            annotationDetails.Rotation = this.rotation;
            annotationDetails.LineStaringIndex = this.lineStartIndex;
            annotationDetails.PathList = this.penPathList.ToList();
            annotationDetails.PolyShapePoints = this.polyShapePoints == null ? null : new PointCollection(this.polyShapePoints.ToArray());
            annotationDetails.ViewSize = this.annotationLayoutInfo.ImageSize;
            annotationDetails.CurrentZIndex = this.annotationLayoutInfo.GetCurrentZIndex(this);
        }

        /// <summary>
        /// Calculates the shape rect.
        /// </summary>
        /// <param name="shapeRect">The shape rect.</param>
        /// <param name="strokeThickess">The stroke thickess.</param>
        private void CalculateShapeRect(out Rect shapeRect, float strokeThickess)
        {
            // The stroke is drawn inside the shape's rectangle, half its thickness in from each side.
            shapeRect = this.drawRect.Inflate(-strokeThickess / 2, -strokeThickess / 2);
        }

        /// <summary>
        /// Enables the editing for rendering real time shape.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        /// <param name="isAdd">Specifies whether it is a new shape.</param>
        /// <param name="isSaveEdit">save the edit if shape change as new</param>
        private void EnableEditing(bool isEnable, bool isAdd, bool isSaveEdit = false)
        {
            this.isEditingEnabled = isEnable;
            if (!isEnable && this.IsPolyShape && !this.isEnded && this.polyShapePoints?.Count > 1)
            {
                this.isEnded = true;
                this.PushPropertyChange();
            }

            // A pen draws until it is let go; selected again, it is moved and resized as a whole.
            this.isEnded |= !isEnable && this.IsPenShape && this.penPathList.Count > 0;

            this.hoverPoint = null;
        }

        /// <summary>
        /// Draws the poly shape.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        private void DrawPolyShape(ICanvas canvas)
        {
            if (this.polyShapePoints == null || this.polyShapePoints.Count == 0)
            {
                return;
            }

            Rect frame = this.annotationLayoutInfo.ImageFrame;
            PathF path = ImageHelper.ToPath(this.polyShapePoints.Select(point => ImageHelper.ToView(point, frame)));

            if (!this.isEnded && this.hoverPoint is Point hover)
            {
                path.LineTo(hover);
            }

            if (this.shapeType == AnnotationShape.Polygon && this.isEnded)
            {
                path.Close();
                if (this.shapeSettings.IsFilled)
                {
                    canvas.FillPath(path);
                }
            }

            canvas.DrawPath(path);
        }

        /// <summary>
        /// Called when [touch movepoly shape].
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void UpdatePolyShapePoints(Point touchPoint)
        {
            this.polyShapePoints ??= new PointCollection();
            this.pressedState ??= ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
            Rect frame = this.annotationLayoutInfo.ImageFrame;
            if (this.shapeType == AnnotationShape.Polygon && this.polyShapePoints.Count > 2 && ImageHelper.ToView(this.polyShapePoints[0], frame).Distance(touchPoint) < HandleSize / 2)
            {
                this.isEnded = true;
                this.PushPropertyChange();
                return;
            }

            this.polyShapePoints.Add(ImageHelper.ToRelative(touchPoint, frame));
        }

        /// <summary>
        /// Update the poly points shape hover point.
        /// </summary>
        /// <param name="touchPoint">TOuch point of the point.</param>
        private void SetPolyShapeHoverPoint(Point touchPoint)
        {
            this.hoverPoint = touchPoint;
        }

        /// <summary>
        /// Draws the drag handles for polygon points.
        /// </summary>
        /// <param name="canvas">The canvas to draw handles</param>
        private void DrawPolyShapeHandles(ICanvas canvas)
        {
            canvas.StrokeDashPattern = null;
            canvas.StrokeSize = 1;
            canvas.StrokeColor = Colors.DodgerBlue;
            canvas.FillColor = Colors.White;
            foreach (Point point in this.polyShapePoints ?? new PointCollection())
            {
                Point shown = ImageHelper.ToView(point, this.annotationLayoutInfo.ImageFrame);
                canvas.FillCircle((float)shown.X, (float)shown.Y, 5);
                canvas.DrawCircle((float)shown.X, (float)shown.Y, 5);
            }
        }

        /// <summary>
        /// Raised when shape touch move
        /// </summary>
        /// <param name="e">The PointerEventArgs</param>
        private void HandlePolyShapeDrag(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            Rect frame = this.annotationLayoutInfo.ImageFrame;
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.pressedPolyPoint = this.polyShapePoints.ToList().FindIndex(point => ImageHelper.ToView(point, frame).Distance(e.TouchPoint) < HandleSize / 2);
                    this.pressedPoint = e.TouchPoint;
                    this.isPressed = true;
                    this.pressedState = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
                    break;
                case PointerActions.Moved when this.isPressed:
                    Point delta = ImageHelper.ToRelative(e.TouchPoint, frame) - (Size)ImageHelper.ToRelative(this.pressedPoint, frame);
                    for (int index = 0; index < this.polyShapePoints.Count; index++)
                    {
                        if (this.pressedPolyPoint < 0 ? this.shapeSettings.AllowDrag : index == this.pressedPolyPoint && this.shapeSettings.AllowResize)
                        {
                            this.polyShapePoints[index] = this.polyShapePoints[index] + new Size(delta.X, delta.Y);
                        }
                    }

                    this.pressedPoint = e.TouchPoint;
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    this.isPressed = false;
                    this.pressedPolyPoint = -1;
                    this.PushPropertyChange();
                    break;
            }
        }

        /// <summary>
        /// When the touchpoint is moved over the view or through the mouse drag.
        /// </summary>
        /// <param name="e">The PointerEventArgs.</param>
        /// <param name="isPolyShape">If the shape is polygon.</param>
        private void HandleTouchMove(Syncfusion.Maui.Core.Internals.PointerEventArgs e, bool isPolyShape)
        {
            if (this.selectedEdge == 8 && this.shapeSettings.AllowDrag)
            {
                this.drawRect = new Rect(this.pressedRect.X + e.TouchPoint.X - this.pressedPoint.X, this.pressedRect.Y + e.TouchPoint.Y - this.pressedPoint.Y, this.pressedRect.Width, this.pressedRect.Height);
            }
            else if (this.selectedEdge is >= 0 and < 4 && this.IsLineShape && this.shapeSettings.AllowResize)
            {
                this.selectedEdge = this.selectedEdge == 0 ? this.lineStartIndex : (this.lineStartIndex + 2) % 4;
                this.CalculateDrawRect(e.TouchPoint, this.pressedRect);
                this.selectedEdge = this.selectedEdge == this.lineStartIndex ? 0 : 1;
            }
            else if (this.selectedEdge is >= 0 and < 4 && this.shapeSettings.AllowResize)
            {
                this.CalculateDrawRect(e.TouchPoint, this.pressedRect);
            }
            else if (this.selectedEdge == 4 && !this.IsLineShape)
            {
                Point center = this.pressedRect.Center;
                double turned = Math.Atan2(e.TouchPoint.Y - center.Y, e.TouchPoint.X - center.X) - Math.Atan2(this.pressedPoint.Y - center.Y, this.pressedPoint.X - center.X);
                this.rotation = (this.rotation + turned * 180 / Math.PI) % 360;
                this.pressedPoint = e.TouchPoint;
            }

            this.InvalidateDrawable();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the shapeSettings control.
        /// </summary>
        private void WirePropertyChange()
        {
            this.shapeSettings.PropertyChanged += this.OnShapeSettingsPropertyChanged;
        }

        /// <summary>
        /// Called when [shape settings property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnShapeSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.isInternalPropertyChange)
            {
                return;
            }

            if (e.PropertyName == nameof(ImageEditorAnnotationSettings.Bounds) && this.shapeSettings.Bounds != Rect.Zero)
            {
                this.relativeRect = ImageHelper.PixelsToRelative(this.shapeSettings.Bounds, this.annotationLayoutInfo.ImageSize);
            }
            else if (e.PropertyName == nameof(ImageEditorAnnotationSettings.Opacity))
            {
                this.Opacity = this.shapeSettings.Opacity;
            }
            else if (e.PropertyName == nameof(ImageEditorAnnotationSettings.RotationAngle))
            {
                this.rotation = this.shapeSettings.RotationAngle;
            }

            this.InvalidateDrawable();
        }
    }
}
