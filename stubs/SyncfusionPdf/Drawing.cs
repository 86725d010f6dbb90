// Stands in for the Syncfusion PDF library's drawing primitives (Syncfusion.Drawing): the point and
// rectangle the viewer names. Colour and size come from Microsoft.Maui.Graphics, so none are defined here.
namespace Syncfusion.Drawing
{
    /// <summary>A point in page points (origin at the page's top-left, y downwards).</summary>
    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public override string ToString() => "{X=" + X + ", Y=" + Y + "}";
    }

    /// <summary>A rectangle in page points (origin at the page's top-left, y downwards).</summary>
    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public override string ToString() => "{X=" + X + ", Y=" + Y + ", Width=" + Width + ", Height=" + Height + "}";
    }
}
