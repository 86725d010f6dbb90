// How a text or custom view annotation follows the pointer: dragged by its body it moves; dragged by
// its corner handle it grows or shrinks and turns about its centre, as its settings allow; a change
// is one undo step.
namespace Syncfusion.Maui.ImageEditor
{
    internal sealed class AnnotationGesture
    {
        internal const double HandleSize = 24;

        private Point pressedPoint;

        private Rect pressedBox;

        private double pressedRotation;

        private bool isTransform;

        private AnnotationCache? pressedState;

        /// <summary>Gets a value indicating whether the pointer holds the annotation.</summary>
        internal bool IsPressed { get; private set; }

        /// <summary>The handle at the bottom right corner of a box turned about its centre.</summary>
        internal static Rect GetTransformHandle(Rect box, double rotation)
        {
            Point corner = Turn(new Point(box.Right, box.Bottom), box.Center, rotation);
            return new Rect(corner.X - HandleSize / 2, corner.Y - HandleSize / 2, HandleSize, HandleSize);
        }

        /// <summary>Takes hold of the annotation's box where the pointer went down: its handle or its body; false when neither.</summary>
        internal bool Press(Point point, Rect box, double rotation, IAnnotationView annotation)
        {
            this.isTransform = GetTransformHandle(box, rotation).Contains(point);
            this.IsPressed = this.isTransform || box.Contains(Turn(point, box.Center, -rotation));
            this.pressedPoint = point;
            this.pressedBox = box;
            this.pressedRotation = rotation;
            this.pressedState = this.IsPressed ? annotation.CreateAnnotationCache(AnnotationCacheAction.PropertyChange) : null;
            return this.IsPressed;
        }

        /// <summary>Where the box is and how it is turned with the pointer at the point.</summary>
        internal (Rect Box, double Rotation) Move(Point point, ImageEditorAnnotationSettings settings)
        {
            Point center = this.pressedBox.Center;
            if (!this.isTransform)
            {
                Rect moved = settings.AllowDrag ? this.pressedBox.Offset(point.X - this.pressedPoint.X, point.Y - this.pressedPoint.Y) : this.pressedBox;
                return (moved, this.pressedRotation);
            }

            double scale = 1, turned = 0;
            double from = Math.Sqrt(Math.Pow(this.pressedPoint.X - center.X, 2) + Math.Pow(this.pressedPoint.Y - center.Y, 2));
            if (settings.AllowResize && from > 0)
            {
                scale = Math.Sqrt(Math.Pow(point.X - center.X, 2) + Math.Pow(point.Y - center.Y, 2)) / from;
            }

            if (settings.IsRotatable)
            {
                turned = (Math.Atan2(point.Y - center.Y, point.X - center.X) - Math.Atan2(this.pressedPoint.Y - center.Y, this.pressedPoint.X - center.X)) * 180 / Math.PI;
            }

            Size size = new Size(this.pressedBox.Width * scale, this.pressedBox.Height * scale);
            return (new Rect(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height), this.pressedRotation + turned);
        }

        /// <summary>Lets go of the annotation; when it moved, resized or turned, that is an undo step.</summary>
        internal void Release(IAnnotationView annotation, IToolbarActions toolbarActions)
        {
            AnnotationCache? before = this.pressedState;
            AnnotationCache now = annotation.CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
            this.IsPressed = false;
            this.pressedState = null;
            if (before != null && (before.RelativeRect != now.RelativeRect || before.Rotation != now.Rotation))
            {
                toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = before }, false);
            }
        }

        private static Point Turn(Point point, Point center, double degrees)
        {
            double radians = degrees * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
            double x = point.X - center.X, y = point.Y - center.Y;
            return new Point(center.X + x * cos - y * sin, center.Y + x * sin + y * cos);
        }
    }
}
