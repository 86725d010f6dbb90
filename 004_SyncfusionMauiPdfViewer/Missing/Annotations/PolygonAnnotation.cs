using System.Collections.Generic;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class PolygonAnnotation
    {
        /// <summary>The corners of the polygon, in page points.</summary>
        private List<PointF> points;

        /// <summary>True for a polygon that stands for a square: a thickness change then moves its corners half as far.</summary>
        internal bool IsSquare { get; set; }

        /// <summary>The dash pattern of the border: lengths of dash and gap, or null for a solid border.</summary>
        internal float[] DashArray { get; set; }

        /// <summary>The dash pattern a dashed border starts with.</summary>
        internal float[] DefaultDashArray => new float[] { 3, 3 };
    }
}
