using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Builds form widget marks as figures of lines.
    /// </summary>
    internal static class PathFExtensions
    {
        /// <summary>
        /// Appends the line from <paramref name="start"/> to <paramref name="end"/> to the current
        /// figure: the figure runs on from its last point to <paramref name="start"/>, so lines
        /// appended one after another make one outline that can be filled. An empty or closed path
        /// starts a new figure at <paramref name="start"/>.
        /// </summary>
        internal static void AppendLine(this PathF path, PointF start, PointF end)
        {
            if (path.Count == 0 || path.Closed)
            {
                path.MoveTo(start);
            }
            else if (path.LastPoint != start)
            {
                path.LineTo(start);
            }

            path.LineTo(end);
        }
    }
}
