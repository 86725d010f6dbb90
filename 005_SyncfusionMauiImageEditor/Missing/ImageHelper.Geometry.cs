// Where annotations lie: their rectangles and points as fractions of the image, as the layout
// shows them, and as the image's pixels.
namespace Syncfusion.Maui.ImageEditor
{
    internal static partial class ImageHelper
    {
        /// <summary>A rectangle in fractions of the image, where the image is shown in the frame.</summary>
        internal static Rect ToView(Rect relative, Rect imageFrame) =>
            new Rect(imageFrame.X + relative.X * imageFrame.Width, imageFrame.Y + relative.Y * imageFrame.Height, relative.Width * imageFrame.Width, relative.Height * imageFrame.Height);

        /// <summary>A rectangle where the image is shown in the frame, in fractions of the image.</summary>
        internal static Rect ToRelative(Rect view, Rect imageFrame) => imageFrame.Width <= 0 || imageFrame.Height <= 0 ? Rect.Zero
            : new Rect((view.X - imageFrame.X) / imageFrame.Width, (view.Y - imageFrame.Y) / imageFrame.Height, view.Width / imageFrame.Width, view.Height / imageFrame.Height);

        internal static Point ToView(Point relative, Rect imageFrame) => new Point(imageFrame.X + relative.X * imageFrame.Width, imageFrame.Y + relative.Y * imageFrame.Height);

        internal static Point ToRelative(Point view, Rect imageFrame) => imageFrame.Width <= 0 || imageFrame.Height <= 0 ? Point.Zero
            : new Point((view.X - imageFrame.X) / imageFrame.Width, (view.Y - imageFrame.Y) / imageFrame.Height);

        /// <summary>A rectangle in the image's pixels, in fractions of the image.</summary>
        internal static Rect PixelsToRelative(Rect pixels, Size imageSize) => imageSize.Width <= 0 || imageSize.Height <= 0 ? Rect.Zero
            : new Rect(pixels.X / imageSize.Width, pixels.Y / imageSize.Height, pixels.Width / imageSize.Width, pixels.Height / imageSize.Height);

        internal static Rect RelativeToPixels(Rect relative, Size imageSize) =>
            new Rect(relative.X * imageSize.Width, relative.Y * imageSize.Height, relative.Width * imageSize.Width, relative.Height * imageSize.Height);

        /// <summary>A path of lines through the points.</summary>
        internal static PathF ToPath(IEnumerable<Point> points)
        {
            PathF path = new PathF();
            foreach (Point point in points)
            {
                if (path.Count == 0)
                {
                    path.MoveTo(point);
                }
                else
                {
                    path.LineTo(point);
                }
            }

            return path;
        }

        /// <summary>A rectangle in fractions of the image, after the image turned a quarter clockwise or was mirrored.</summary>
        internal static Rect TransformRelative(Rect relative, double rotation, ImageFlipDirection? flipDirection)
        {
            for (int turn = 0; turn < ((int)Math.Round(rotation / 90) % 4 + 4) % 4; turn++)
            {
                relative = new Rect(1 - relative.Y - relative.Height, relative.X, relative.Height, relative.Width);
            }

            double x = flipDirection is ImageFlipDirection.Horizontal or ImageFlipDirection.Both ? 1 - relative.X - relative.Width : relative.X;
            double y = flipDirection is ImageFlipDirection.Vertical or ImageFlipDirection.Both ? 1 - relative.Y - relative.Height : relative.Y;
            return new Rect(x, y, relative.Width, relative.Height);
        }
    }
}
